/*
 * Parses brace-delimited tag text into a tree of TagNode objects. Parse tells three forms apart by
 * where the first unquoted {, } and / fall: a self-closing tag, a closing tag that yields null,
 * and an opening tag whose children are parsed recursively until a closing tag with the same name.
 * Each node keeps the trimmed body between the braces, a name taken from the body's first term,
 * and its children, and Element.CreateFromTag builds elements from the result.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using App.Reports.Strings;

namespace App.ReportEngine
{
    [DebuggerDisplay("{this.TagName}")]
    public class TagNode
    {
        private string tagName;

        private bool hasChildren;

        private TagNode[] children;

        private string body = StringTable.GetText30();

        public string TagName()
        {
            return tagName;
        }
        private void SetTagName(string d)
        {
            tagName = d;
        }

        public string Body()
        {
            return body;
        }
        private void SetBody(string d)
        {
            // The body is trimmed, and its last character is removed when the body ends with the
            // GetText200 text.
            body = d.Trim();
            if (body.EndsWith(StringTable.GetText200()))
            {
                body = body.Remove(body.Length - 1);
            }
        }

        public bool HasChildren()
        {
            return hasChildren;
        }
        private void SetHasChildren(bool d)
        {
            hasChildren = d;
        }

        public TagNode[] Children()
        {
            return children;
        }
        private void SetChildren(TagNode[] d)
        {
            children = d;
        }

        public void ParseName()
        {
            // Braces and slashes are turned into spaces before the split, so the name is the first
            // term of the body whatever form the tag has.
            string[] parts = Regex.Split(Body().Replace('{', ' ').Replace('}', ' ').Replace('/', ' ').Trim(), StringTable.GetText5());
            if (parts.Length == 0)
            {
                return;
            }
            SetTagName(parts[0]);
        }

        /// <summary>
        /// Returns the first index of symbol that is not inside a quote pair, or -1. For {a x="}"}
        /// and '}', the quote at 5 opens a pair, the } at 6 is skipped, the quote at 7 closes the
        /// pair, and 8 is returned.
        /// </summary>
        private static int IndexOutsideQuotes(string text, char symbol, char quote = '"')
        {
            int index = -1;
            bool inQuotes = false;
            for (int k = 0; k < text.Length; k++)
            {
                char c = text[k];
                if (c == symbol && !inQuotes)
                {
                    index = k;
                    break;
                }
                if (c == quote)
                {
                    inQuotes = !inQuotes;
                }
            }
            return index;
        }

        public static TagNode Parse(string text, out int consumed)
        {
            TagNode node = null;
            text = text.Trim();
            // consumed counts positions in the trimmed text, not in the caller's string.
            consumed = text.Length - 1;
            if (!text.StartsWith("{") || !text.EndsWith("}"))
            {
                throw new ReportException(StringTable.GetText205() + text);
            }

            // Only the first unquoted occurrence of each symbol is used, so in nested text these
            // indices all describe the outermost leading tag.
            int open = IndexOutsideQuotes(text, '{', '"');
            int close = IndexOutsideQuotes(text, '}', '"');
            int slash = IndexOutsideQuotes(text, '/', '"');
            if (open <= -1 || close <= -1)
            {
                throw new ReportException(StringTable.GetText205() + text);
            }

            // Self-closing form, with a slash just before the first close brace. For {row/} the
            // indices are open 0, slash 4 and close 5; the body is "row/", the name is "row" and
            // consumed is 6.
            if (open < slash && slash + 1 == close)
            {
                node = new TagNode();
                node.SetBody(Element.ExtractBetween(text, open, close));
                node.ParseName();
                node.SetHasChildren(false);
                node.SetChildren(new TagNode[0]);
                consumed = close + 1;
            }
            else if (open < slash && slash - 1 == open)
            {
                consumed = 0;
            }
            else if (open > -1 && close > -1 && open < close)
            {
                // Opening form. The text right after its close brace must begin another tag,
                // otherwise a ReportException is thrown.
                if (slash == -1 || slash > close)
                {
                    node = new TagNode();
                    node.SetBody(Element.ExtractBetween(text, open, close));
                    node.ParseName();
                    node.SetHasChildren(true);
                    var found = new List<TagNode>();
                    consumed = close + 1;

                    if (text.Length <= close + 1 || text[close + 1] != '{')
                    {
                        throw new ReportException(StringTable.GetText205() + text);
                    }

                    string rest = text;
                    int offset = close + 1;
                    TagNode child;
                    // Each round cuts off what the previous parse used and parses the remainder;
                    // every child's consumed length is added to this node's total.
                    do
                    {
                        rest = rest.Substring(offset);
                        child = Parse(rest, out offset);
                        if (child != null)
                        {
                            found.Add(child);
                            consumed = consumed + offset;
                        }
                        if (offset < rest.Length - 1)
                        {
                            int nextOpen = rest.IndexOf("{");
                            int nextClose = rest.IndexOf("}");
                            int closingSlash = rest.IndexOf(StringTable.GetText200());
                            // When the first GetText200 text sits right after the first brace of
                            // the remainder, that closing tag ends this node. Its name must equal
                            // this node's, and HasChildren is reset to false.
                            if (nextOpen != -1 && close != -1 && closingSlash - 1 == nextOpen)
                            {
                                var closing = new TagNode();
                                closing.SetBody(Element.ExtractBetween(rest, nextOpen, nextClose));
                                closing.ParseName();
                                if (closing.TagName() != node.TagName())
                                {
                                    throw new ReportException(StringTable.GetText205() + rest);
                                }
                                node.SetHasChildren(false);
                                consumed = consumed + (nextClose + 1);
                                break;
                            }
                        }
                    } while (child != null);
                    node.SetChildren(found.ToArray());
                }
            }
            return node;
        }
    }
}
