/*
 * Value struct grouping a url, ad markup, a name and an integer width and height.
 */
namespace Evmera.Communication.Models
{
    internal struct AdStageData
    {
        public string url { get; set; }

        public string AdMarkup { get; set; }

        public string name { get; set; }

        public int width { get; set; }

        public int height { get; set; }
    }
}
