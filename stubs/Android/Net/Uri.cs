// Stand-in for the Android API (Android.Net.Uri): a hierarchical URI built part by part.
using System.Collections.Generic;

namespace Android.Net
{
    public class Uri
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }

        public class Builder
        {
            private string scheme = "";
            private string authority = "";
            private string path = "";
            private readonly List<string> query = new List<string>();

            /// <summary>
            /// Android's Builder methods return the builder; these return nothing.
            /// </summary>
            public void Scheme(string scheme)
            {
                this.scheme = scheme;
            }

            public void Authority(string authority)
            {
                this.authority = authority;
            }

            /// <summary>
            /// The path is used as given, while Android's Builder encodes characters other than
            /// '/'.
            /// </summary>
            public void Path(string path)
            {
                this.path = path;
            }

            public void AppendQueryParameter(string name, string value)
            {
                query.Add(System.Uri.EscapeDataString(name) + "=" + System.Uri.EscapeDataString(value));
            }

            public Uri Build()
            {
                string text = scheme + "://" + authority + path;
                if (query.Count > 0)
                {
                    text += "?" + string.Join("&", query);
                }
                return new Uri(text);
            }
        }
    }
}
