/*
 * Holds settings for scrolling HTML content: an overlap, an interval, a scroll type and a delay
 * for rolling scroll. It holds data only. The two-argument constructor defaults to page scrolling
 * with no delay.
 */
namespace SfpView
{
    public class HtmlScrollConfig
    {
        #region Properties

        public int scrollOverlap { get; set; }
        public int scrollInterval { get; set; }
        public ScrollType scrollType { get; set; }
        public int rollScrollDelay { get; set; }

        #endregion // Properties

        #region Constructors

        /// <summary>
        /// All numbers start at 0, and scrollType takes the enum's zero value.
        /// </summary>
        public HtmlScrollConfig()
        {

        }

        /// <summary>
        /// Uses ScrollType.Page with rollScrollDelay set to 0.
        /// </summary>
        public HtmlScrollConfig(int scrollOverlap, int scrollInterval)
        {
            this.scrollOverlap = scrollOverlap;
            this.scrollInterval = scrollInterval;
            scrollType = ScrollType.Page;
            rollScrollDelay = 0;
        }

        public HtmlScrollConfig(int scrollOverlap, int scrollInterval, ScrollType scrollType, int rollScrollDelay)
        {
            this.scrollOverlap = scrollOverlap;
            this.scrollInterval = scrollInterval;
            this.scrollType = scrollType;
            this.rollScrollDelay = rollScrollDelay;
        }

        #endregion // Constructors
    }
}
