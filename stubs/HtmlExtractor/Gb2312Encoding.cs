// Stand-in for the outside library HtmlExtractor (only its Gb2312Encoding, which the 云景联网 client
// creates): the GB2312 encoding comes from Mono's I18N assemblies (Encoding.GetEncoding("gb2312")).
using System.Text;

namespace HtmlExtractor
{
    public class Gb2312Encoding
    {
        private readonly Encoding gb2312;

        public Gb2312Encoding()
        {
            gb2312 = Encoding.GetEncoding("gb2312");
        }
    }
}
