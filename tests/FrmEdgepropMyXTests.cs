using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// the forms share one Mono WinForms driver and libgdiplus, which are not safe to drive from two threads at once
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    public class FrmEdgepropMyXTests
    {
        internal static readonly string Pages = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/edgeprop"));

        internal static async Task<AppSession> Run(string page, Action<AppSession> setup)
        {
            // without a message loop here, awaits must not wait for the form's
            WindowsFormsSynchronizationContext.AutoInstall = false;
            FrmEdgepropMyX form = new FrmEdgepropMyX(page);
            form.Show();
            setup(form.Session);
            await form.RunProsesInformation();
            return form.Session;
        }

        [Fact]
        public async Task RunProsesInformationCollectsEachListingOfEveryPageOnce()
        {
            AppSession session = await Run(Path.Combine(Pages, "page1.html"), s => s.Cfg.IntervalNextPageMax = s.Cfg.IntervalNextPageMin = 0);

            Assert.Equal(new[]
            {
                "Condo for rent at Mont Kiara https://www.edgeprop.my/listing/1001",
                "Serviced residence, Bangsar South https://www.edgeprop.my/listing/1002",
                "Terrace house, Petaling Jaya https://www.edgeprop.my/listing/1003",
                "Studio, Cyberjaya https://www.edgeprop.my/listing/1004",
                "Apartment, Setapak https://www.edgeprop.my/listing/1005",
                "Semi-D, Shah Alam https://www.edgeprop.my/listing/1006",
                "Condo, Cheras https://www.edgeprop.my/listing/1007",
                "Townhouse, Puchong https://www.edgeprop.my/listing/1008",
                "Condo, Sentul https://www.edgeprop.my/listing/1009",
                "Bungalow, Damansara Heights https://www.edgeprop.my/listing/1010",
            }, session.Targets.Select(t => t.Name + " " + t.Url));
            Assert.Equal(3, session.Page);
            Assert.DoesNotContain(session.Logs, l => l.Type == "Error");
        }
    }
}
