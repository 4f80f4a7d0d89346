/*
 * A Windows form hosts a WebView2 browser and collects name and link pairs from a results page
 * into the session's target list, page by page. Load opens the start address and attaches a
 * DevTools context as Driver, which the run relies on, so Load has to finish before Start is
 * clicked. Each XPath or script locator is read through App.ProsesCode for this tool, and a
 * built-in default is used when the lookup is empty. After a run ends, the start button shows the
 * collected targets in a grid.
 */
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmEdgepropMyX : FrmWithCallBack
    {
        /// <summary>
        /// Kept until Load, because navigation needs the CoreWebView2 that only exists once
        /// initialization has completed.
        /// </summary>
        private readonly string startUrl;

        /// <summary>
        /// ToolId 1 keys every App.ProsesCode lookup and IsiListKode call in this form, and
        /// ToolCode is stored on the session and on each LeadTarget.
        /// </summary>
        public FrmEdgepropMyX(string startUrl)
        {
            InitializeComponent();
            this.startUrl = startUrl;
            ToolId = 1;
            ToolCode = global::Module1.SERT("啷啶啵啷啢啠啽啢啿啫", 1306613042);
            // One session per form, so its Targets keep growing across repeated Start clicks
            // because nothing here clears them.
            Session = new AppSession(ToolCode, Text, new AppSettings());
        }

        /// <summary>
        /// CoreWebView2 is null until EnsureCoreWebView2Async completes, so the await must come
        /// first. Navigate returns before the page has loaded, and Driver is assigned after it.
        /// </summary>
        private async void FrmEdgepropMyX_Load(object sender, EventArgs e)
        {
            await webView.EnsureCoreWebView2Async();
            webView.CoreWebView2.Navigate(startUrl);
            Driver = await webView.CoreWebView2.CreateDevToolsContextAsync();
        }

        /// <summary>
        /// The run is awaited in full, then a ToList snapshot is bound, so the grid shows the
        /// targets as they stood when the run ended.
        /// </summary>
        private async void btnStart_Click(object sender, EventArgs e)
        {
            await RunProsesInformation();
            dgvTargets.DataSource = Session.Targets.ToList();
        }

        /// <summary>
        /// Loops over result pages, collecting items until the session's TargetLimit is reached or
        /// no next page can be followed. Any exception is caught and logged here instead of being
        /// passed to the caller.
        /// </summary>
        public async Task RunProsesInformation()
        {
            // Records the last stage reached, and the catch block logs it. For example, a
            // non-numeric page number fails in int.Parse and is logged with stage 14.
            int resumeStep = 0;
            // A single instance is reused for every item, and its Name and Url are overwritten
            // each time before being copied into a new LeadTarget.
            DataList itemList = new DataList();
            try
            {
                // Only in development, several entries are passed to App.IsiListKode under this
                // tool and code 201 before the locators below are read.
                if (IsDevelopment)
                {
                    App.IsiListKode(ToolId, 201, global::Module1.SERT("Fؼؼةص.", 1629766168), global::Module1.SERT("Fإدإوإأ؛؛س/ؼف ؽط2ؽلً لغةؼ شدإ+ض++0ص/ؽس7ؼكلؾئ؟؝هؽثًٌٍأصج؟كث؟ؾص؝ؿف؟ؾف؟هت؟ؾف؟ًم؟ؾف؟ٍو؟ؾف؟ث،؟ؾف؟أآ؟ؾف؟لا؟ؾف؟ه", 871715119));
                    App.IsiListKode(ToolId, 201, global::Module1.SERT("Fؼؼةص.", 209574038), global::Module1.SERT("Fإدإوإأ؛؛س/ؼف ؽط5 ش+ا جؼثإ;ٍؾكهؿهةٌق؟ثً؟أا؟وذةؽثإ;ا؟؟ثً؟أا؟وذةؽثإ;ؼةػ؟ؽطئد؟له؟لكل؟لكق؟ٌهأه", 1627234320));
                    App.IsiListKode(ToolId, 201, global::Module1.SERT("Fؼؼةص.", 118982505), global::Module1.SERT("F،.ؼؽفص ؿؼط/.،8ر/ؕ2:9= ؼفإ8ق؟لاً؟أهصج؟نو؟ؾف؟أوت؟ػث؟ثف؟أوم;لۃୀศะଧୃɷࢢࣁ߯;٣ٌຑ;٣ٌຑຂິอ;٣ٌຑຂに;٣ٌຑຂශི;٣ٌຑ&&&07ήRҖԚՆƆ:ҌϟԚׄҗ˂؊؍ɲφАՂܒ߄;قࠈܣߌࣙ;is-showprogressክո༸ઽ;is-showprogressຎມ࠹;࡙ߎ˂;", 1967638765));
                    App.IsiListKode(ToolId, 201, global::Module1.SERT("݆ݤݵݍݨݲݵݞݏݠݬݤݑݳݮݥݴݢݵ", 1681786625), global::Module1.SERT("", 1801669163));
                    App.IsiListKode(ToolId, 201, global::Module1.SERT("", 1980762754), global::Module1.SERT("ﰐﰑﱟﱥﱝﱑﱐﱊﱟﱗﱐﱍﰖﱾﱝﱒﱟﱍﱍﰒﰙﱊﱛﱆﱊﰙﰗﱣ", 1089207358));
                    App.IsiListKode(ToolId, 201, global::Module1.SERT("", 2016055061), global::Module1.SERT("", 250902373));
                    App.IsiListKode(ToolId, 201, global::Module1.SERT("શઔઅઽઘંઅમડઐખઘટખિઔઉઅ", 2042759921), global::Module1.SERT("﷏﷎﷎ﶀﶺﶕﶄﶙﶕ﷉﷈\uFDDCﷆﶚﶱﶀﶆﶄﶨﶏﶜﷆﶼ", 2119368161));
                }
                // Each locator follows the same pattern: the value from App.ProsesCode wins, and a
                // null or empty result falls back to the literal below it.
                string elementPath = App.ProsesCode(ToolId, global::Module1.SERT("ԤԯԅԃԅԫԯԏÜ:ԔԨԪԪԆԯԫԄԿԱԭԅԠէԲ", 1903747906));
                if (global::Extensions.IsNullOrEmpty(elementPath))
                {
                    elementPath = global::Module1.SERT("廆廆庍庀废庲床庆庇庝庈庀庇庚廁庩床庅庈庚庚廅廎庅庀庚庝庀庇庎廄庅庀庚庝廎廀庴", 137453289);
                }
                string elementTag = App.ProsesCode(ToolId, global::Module1.SERT("Üđ:Ėė", 274791058));
                if (global::Extensions.IsNullOrEmpty(elementTag))
                {
                    elementTag = global::Module1.SERT("፯፮፮ጥጨጷጚጢጮጯጵጠጨጯጲ፩ጁጢጭጠጲጲ፭፦ጧጤጠጵጴጳጤጥ፬ጭጨጲጵጨጯጦ፬ጢጠጳጥ፦፨ጜ", 1692930881);
                }
                string elementId = App.ProsesCode(ToolId, global::Module1.SERT("ԤԯԅԃԅԫԯԏÜ:ԩԯԶԫԨԻԲ", 2011323437));
                if (global::Extensions.IsNullOrEmpty(elementId))
                {
                    elementId = global::Module1.SERT("\uf2a2\uf2a3\uf2a3\uf2e8\uf2e5\uf2fa\uf2d7\uf2ef\uf2e3\uf2e2\uf2f8\uf2ed\uf2e5\uf2e2\uf2ff\uf2a4\uf2cc\uf2ef\uf2e0\uf2ed\uf2ff\uf2ff\uf2a0\uf2ab\uf2e0\uf2e5\uf2ff\uf2f8\uf2e5\uf2e2\uf2eb\uf2a1\uf2ef\uf2ed\uf2fe\uf2e8\uf2ab\uf2a5\uf2d1", 2066150028);
                }
                string className = App.ProsesCode(ToolId, global::Module1.SERT("ԤԯԅԃԅԫԯԏÜ:Ԥԯԅԃԅԫԯԏ", 331654843));
                if (global::Extensions.IsNullOrEmpty(className))
                {
                    className = global::Module1.SERT("毵毴殺殀殸殴段殯殺殲段殨毳殛殸殷殺殨殨毷毼殯殾殣殯毼毲殆", 1746299867);
                }
                string label = App.ProsesCode(ToolId, global::Module1.SERT("ԤԯԅԃԅԫԯԏÜ:ԿԵԫԩԨԯԲԯԠԯ", 304112919));
                if (global::Extensions.IsNullOrEmpty(label))
                {
                    label = global::Module1.SERT("㣂㣃㣃㢍㢷㢬㢄㢞㢉㢊㢱", 1501378796);
                }
                string value = App.ProsesCode(ToolId, global::Module1.SERT("ԤԯԅԃԅԫԯԏÜ:ԟԱԫԪԴԯԥԨԩԥԾԫԣԼԼԯԸԩԥԿԯԪԫՀ", 1307143804));
                if (global::Extensions.IsNullOrEmpty(value))
                {
                    value = global::Module1.SERT("퉏퉏툕툌툻툃툏툎툔툁툉툎툓퉈툠툃툌툁툓툓퉌퉇툐툁툇툉툎툁툔툉툏툎퉇퉉툽", 760074848);
                }
                string text = App.ProsesCode(ToolId, global::Module1.SERT("ᒐᒙᑳᑯᑴ࡫ɿ࠳࠽ޫ޵ޤަݔ.ݳ޶ަݸ", 1349843308));
                if (global::Extensions.IsNullOrEmpty(text))
                {
                    text = global::Module1.SERT("·ΆΆυπϲϊφχϝψπχϚ\u0381ϩϊυψϚϚ΅ΎψϊϝπϟόΎ\u0380ϴ", 817431465);
                }
                // Each pass handles one results page. A successful next-page click continues the
                // loop, and every other path reaches the break or returns.
                while (true)
                {
                    // A fixed five-second pause before each page is searched, which also covers
                    // the page loaded by the previous next-page click.
                    await Task.Delay(5000);
                    resumeStep = 2;
                    WebView2.DevTools.Dom.HtmlElement root = await WebView2Helper.FindElementSafe(Driver, elementPath, true);
                    resumeStep = 3;
                    WebView2.DevTools.Dom.HtmlElement[] candidates = await root.XPathAsync(elementTag);
                    WebView2.DevTools.Dom.HtmlElement[] matches = await root.XPathAsync(elementId);
                    // The first query's results are preferred whenever they are non-empty, and the
                    // second query is used otherwise. When both are empty, the run logs and
                    // returns without paging further.
                    WebView2.DevTools.Dom.HtmlElement[] siblings = candidates.Length != 0 ? candidates : matches.Length != 0 ? matches : null;
                    if (siblings == null || siblings.Length == 0)
                    {
                        AddLog(global::Module1.SERT("\uf6e6\uf6c7\uf688\uf6c4\uf6c1\uf6db\uf6dc\uf6c1\uf6c6\uf6cf\uf688\uf6ce\uf6c7\uf6dd\uf6c6\uf6cc", 399046312), global::Module1.SERT("◁◶◶◫◶", 1488463236), true);
                        return;
                    }
                    resumeStep = 4;
                    foreach (WebView2.DevTools.Dom.HtmlElement current in siblings)
                    {
                        // Checked per item, so once the limit is reached the rest of the page is
                        // passed over without being read.
                        if (Session.Targets.Count < Session.TargetLimit)
                        {
                            await current.EvaluateFunctionAsync(global::Module1.SERT("\ue2bc\ue2f9\ue2e4\ue2e7\ue2f9\ue2bc\ue2f7\ue2aa\ue2ba\ue2ab\ue2b6\ue2b5\ue2b5\ue290\ue2b7\ue2ad\ue2b6\ue28f\ue2b0\ue2bc\ue2ae\ue2f1\ue2f0", 156426969));
                            resumeStep = 5;
                            // A missing name or a missing link only logs a message and skips that
                            // item, and the rest of the page is still processed.
                            dynamic[] nameElements = await WaitForElementWithTimeout(current, className, 10000);
                            if (nameElements == null || nameElements.Length == 0)
                            {
                                AddLog(global::Module1.SERT("㒩㒆㒊㒂㓇㒉㒈㒓㓇㒁㒈㒒㒉㒃", 1488270567), global::Module1.SERT("ﲢﲕﲕﲈﲕ", 1214053607), true);
                                continue;
                            }
                            // The script receives the matched element as its argument and returns
                            // its string result.
                            itemList.Name = await nameElements[0].EvaluateFunctionAsync<string>(global::Module1.SERT("饻餾餣餠餾饻餰饷饰饰饻饬饊饻饦饪", 156408094), nameElements[0]);
                            dynamic[] linkElements = await WaitForElementWithTimeout(current, label, 10000);
                            if (linkElements == null || linkElements.Length == 0)
                            {
                                AddLog(global::Module1.SERT("搧搀搞摒搜搝搆摒搔搝搇搜搖", 370893938), global::Module1.SERT("ᒶᒁᒁᒜᒁ", 1468667123), true);
                                continue;
                            }
                            itemList.Url = await linkElements[0].EvaluateFunctionAsync<string>(global::Module1.SERT("ᭃᬆᬛᬘᬆᭃᬈ\u1b4e᭔ᭃᭀ", 1848253222), linkElements[0]);
                            resumeStep = 7;
                            // Items without a name are dropped. The link doubles as ExtId, and a
                            // linear scan keeps it unique, so a link seen on page 1 and again on
                            // page 2 is added only once.
                            if (!string.IsNullOrEmpty(itemList.Name))
                            {
                                resumeStep = 8;
                                string extId = "";
                                extId = itemList.Url;
                                if (Session.Targets.Where(target => target.ExtId.Equals(extId)).Count() == 0)
                                {
                                    Session.Targets.Add(new LeadTarget(extId, itemList.Name, itemList.Url, ToolCode, Session.SearchKeyword));
                                }
                            }
                        }
                    }
                    resumeStep = 9;
                    // The debug log reports the current page, the number of items on it and the
                    // running target count.
                    if (Session.IsDebug)
                    {
                        AddLog(string.Format(global::Module1.SERT("ꇩꇋꇚꇢꇇꇝꇚꆎꇞꇏꇉꇋꆎꇕꆞꇓꆎꆔꆎꇕꆟꇓꆎꇇꇚꇋꇃꇝꆂꆎꇕꆜꇓꆎꇚꇏꇜꇉꇋꇚꇝ", 1355456942), Session.Page, siblings.Length, Session.Targets.Count), global::Module1.SERT("泻泜泔泝", 2048224434), true);
                    }
                    resumeStep = 11;
                    // Paging is attempted only while the limit is still unmet.
                    if (Session.Targets.Count < Session.TargetLimit)
                    {
                        resumeStep = 12;
                        WebView2.DevTools.Dom.HtmlElement header = await WebView2Helper.FindElementSafe(Driver, value, true);
                        if (header != null)
                        {
                            WebView2.DevTools.Dom.HtmlElement[] found = await header.XPathAsync(text);
                            if (found.Length > 0)
                            {
                                resumeStep = 13;
                                string pageNumber = await found[0].EvaluateFunctionAsync<string>(global::Module1.SERT("\uf60b\uf64e\uf653\uf650\uf64e\uf60b\uf640\uf607\uf600\uf600\uf60b\uf61c\uf63a\uf60b\uf616\uf61a", 1448474222), found[0]);
                                if (pageNumber != null)
                                {
                                    resumeStep = 14;
                                    // The current page label is parsed and incremented, so "3"
                                    // becomes "4". That text then selects the link for the next
                                    // page.
                                    pageNumber = (int.Parse(pageNumber) + 1).ToString();
                                    resumeStep = 15;
                                    // A configured locator has its placeholder replaced by the
                                    // page number. Without one, the locator is built by placing
                                    // the page number between a default prefix and suffix.
                                    string href = App.ProsesCode(ToolId, global::Module1.SERT("Ƒƒήʊ̛̛:ЛЛЫʗ˟˗ʓ̝˟͏͑̓ͅ΍ʒ̝˛̐̌̕̚ʍ˨˨̝ʔ˅ʝέΊʌ", 90752339));
                                    if (global::Extensions.IsNullOrEmpty(href))
                                    {
                                        href = global::Module1.SERT("薊薋薋藅藿藐藁藜藐薌薍薙薃", 284984740) + pageNumber + global::Module1.SERT("힡ퟛ", 550295430);
                                    }
                                    else
                                    {
                                        href = href.Replace(global::Module1.SERT("杭杲杩晧晶晼晨晡晠晳晢晹瞭瞲睰盦盟眶眰睪睲睳睧睧睧睧睧睧睧矾睫睫睾睰睩睫睳睶睩睪睧眾睵睩睭睫睧睳睩睤眽睭睪睹睲睩睫睴眿仠佹佶佱佰佶侭佹", 274763924), pageNumber);
                                    }
                                    WebView2.DevTools.Dom.HtmlElement[] nodes = await header.XPathAsync(href);
                                    if (nodes.Length > 0)
                                    {
                                        resumeStep = 16;
                                        await nodes[0].EvaluateFunctionAsync(global::Module1.SERT("㤿㥺㥧㥤㥺㤿㥴㤩㤹㤨㤵㤶㤶㤓㤴㤮㤵㤌㤳㤿㤭㥲㥳", 714291546));
                                        // The bounds come from the session config in seconds and
                                        // are multiplied by 1000 for Task.Delay, so a pick of 3
                                        // waits 3000 ms between the two scripts run on the link.
                                        int delaySeconds = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                                        await Task.Delay(delaySeconds * 1000);
                                        await nodes[0].EvaluateFunctionAsync(global::Module1.SERT("හඁගඟඁහඏෂ\u0DCD\u0DC8ෂ්ඉඈ", 610471329));
                                        // The page counter only tracks progress for the debug log,
                                        // while the actual page change comes from the click
                                        // scripts above.
                                        Session.Page++;
                                        continue;
                                    }
                                    // A page number was read but no matching next link was found,
                                    // so a configured message is logged and execution falls
                                    // through to the break.
                                    AddLog(Sunny.UI.BaseConfig<CT>.Current.LimitResults, global::Module1.SERT("഼ഛഓച", 251530613), true);
                                }
                            }
                        }
                    }
                    // Reached when the limit is met, when the header or page label is missing, or
                    // after the log above.
                    break;
                }
            }
            catch (Exception failure)
            {
                // The failure ends the run without being rethrown, so btnStart_Click still binds
                // whatever targets were gathered before it.
                AddLog(string.Format(global::Module1.SERT("㋓㋱㋠㋘㋽㋧㋠㊴㋯㊤㋩㊴㊮㊴㋯㊥㋩", 1032729236), resumeStep, failure.Message), global::Module1.SERT("搻搌搌搑搌", 1632855166), true);
            }
        }
    }
}
