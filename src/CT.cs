namespace Obsalin
{
    public class CT : Sunny.UI.BaseConfig<CT>
    {
        public string LimitResults { get; set; }

        public CT()
        {
            LimitResults = "No next page: the listing ended before the target limit was reached";
        }
    }
}
