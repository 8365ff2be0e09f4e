// Bridge for iTextSharp.LGPLv2.Core, which names the colour BaseColor.Black where the scripts write
// BaseColor.BLACK.
using iTextSharp.text;

public static class BaseColorBridge
{
    extension(BaseColor)
    {
        public static BaseColor BLACK => BaseColor.Black;
    }
}
