/*
 * Pairs an image with a text string; both are set once in the constructor and are read-only
 * afterwards.
 */
using System.Drawing;

namespace SupportTool.Ixg.Controls
{
    public class ImageAndTextLink
    {
        public Image LinkImage { get; }
        public string LinkText { get; }


        public ImageAndTextLink(Image linkImage, string linkText)
        {
            LinkImage = linkImage;
            LinkText = linkText;
        }
    }
}
