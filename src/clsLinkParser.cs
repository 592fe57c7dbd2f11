/*
 * Reads named values from image-result link query strings and builds the thumbnail address from
 * them.
 */
namespace GISO
{
    public static class clsLinkParser
    {
        //href: ...imgres?imgurl=<picture URL>&imgrefurl=...&h=375&w=500&sz=47&...&tbnid=<id>&...
        static string GetParam(string href, string name)
        {
            // Everything after the first imgres? is parsed. Values are returned as written, with
            // no URL decoding, and null is returned when the name is absent.
            string query = href.Substring(href.IndexOf("imgres?") + "imgres?".Length);
            foreach (string pair in query.Split('&'))
            {
                // The appended = makes the name match exact, so h matches h=375 but not a longer
                // name such as hl.
                if (pair.StartsWith(name + "="))
                    return pair.Substring(name.Length + 1);
            }
            return null;
        }

        public static string GetPicURL(string href)
        {
            return GetParam(href, "imgurl");
        }

        public static int GetPicWidth(string href)
        {
            // int.Parse throws if the parameter is missing or is not a number.
            return int.Parse(GetParam(href, "w"));
        }

        public static int GetPicHeight(string href)
        {
            return int.Parse(GetParam(href, "h"));
        }

        public static string GetPicSize(string href)
        {
            return GetParam(href, "sz");
        }

        public static string GetPicThumb(string href)
        {
            // Keeps the href up to imgres? and replaces the query with images?q=tbn: followed by
            // the tbnid value.
            return href.Substring(0, href.IndexOf("imgres?")) + "images?q=tbn:" + GetParam(href, "tbnid");
        }
    }
}
