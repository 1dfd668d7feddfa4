/*
 * Builds a Font from a name, size and style word, retrying with other styles and finally Arial
 * when construction throws. GetFont turns the word into a FontStyle through GetFontStyle, then
 * works down its fallback chain.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.Win32;
using IWshRuntimeLibrary;

public class Tools
{
    /// <summary>
    /// Return Font object using given font parameters.
    /// </summary>
    /// <param name="name">Font name.</param>
    /// <param name="size">Font size.</param>
    /// <param name="style">Font style.</param>
    public static Font GetFont(string name, float size, string style)
    {
        try
        {
            // GetFontStyle runs inside this try, so a null style that throws from ToLower also
            // falls through to the Regular attempt.
            return new Font(name, size, GetFontStyle(style));
        }
        catch (Exception)
        {
            // Each fallback keeps the name and size and changes only the style, since a family may
            // lack the requested style.
            try
            {
                return new Font(name, size, FontStyle.Regular);
            }
            catch (Exception)
            {
                try
                {
                    return new Font(name, size, FontStyle.Italic);
                }
                catch (Exception)
                {
                    try
                    {
                        return new Font(name, size, FontStyle.Bold);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            return new Font(name, size, FontStyle.Strikeout);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                return new Font(name, size, FontStyle.Underline);
                            }
                            catch (Exception)
                            {
                                // The last resort changes the family to Arial and is not caught,
                                // so a failure here reaches the caller.
                                return new Font("Arial", size, FontStyle.Regular);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Convert string to FontStyle value.
    /// </summary>
    public static FontStyle GetFontStyle(string style)
    {
        // Matching ignores case, so "BOLD" gives Bold; other words such as "underline" give
        // Regular.
        switch (style.ToLower())
        {
            case "bold":
                return FontStyle.Bold;

            case "italic":
                return FontStyle.Italic;

            default:
                return FontStyle.Regular;
        }
    }
}
