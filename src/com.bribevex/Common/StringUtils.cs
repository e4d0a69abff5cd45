/*
 * Helpers for building and parsing UI display strings in Unity. Extension methods wrap text in
 * Unity rich-text tags, translate a custom "<c=...&text>" markup into those tags, and swap "#NNN"
 * emoji tokens for quad images looked up in the chat emoji table. Hand-written parsers turn
 * strings into int, uint, long, ulong and float, returning sentinel values on bad input instead of
 * throwing. The concatenation helpers all share one StringBuilder under one lock. Other helpers
 * shorten large numbers to a "W" or "Y" suffix, which the string overload of ShowMillionUnits then
 * resolves through the text dictionary, and cover colour hex conversion, MD5 hex digests and a
 * cached enum lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using com.bribevex.SDK;
using UnityEngine;

namespace com.bribevex.Common
{
    public static class StringUtils
    {
        #region 视图专用文本常量

        public const string SystemQualityGreen = "#29E129";

        public const string SystemQualityRed = "#E12929";

        public const string SystemPaleYellow = "#C7B563";

        public const string SystemQualityYellow = "#FFCC00";

        public const string SystemQualityWhite = "#D1D1D1";

        public const string SystemQualityGray = "#909090";

        public const string SystemQualityBlue = "#2ECBFF";

        public const string SystemGray = "#909090";

        public const string SystemGrayNew = "#939191";

        public const string SystemPurple = "#D133FF";

        public const string SystemOrange = "#E69447";

        public const string SystemOrangeNew = "#D6A225";

        public const string SystemBlue = "#69A7FF";

        public const string SystemRed = "#FA5B71";

        public const string SystemRedNew = "#FC2020";

        public const string SystemWhite = "#FFFFFF";

        public const string JiBanWhite = "#DADADA";

        public const string JiBanGreen = "#51E845";

        public const string ToggleOff = "#83BC82";

        public const string TabString = "\t";

        public const string Colon = ":";

        public const string Divide = "/";

        public const string LeftDiagonal = "/";

        public const string RightDiagonal = "\\";

        public const string Multiplicative = "x";

        public const string Percent = "%";

        public const string BracketSmallLeft = "(";

        public const string BracketSmallRight = ")";

        public const string BracketMiddleLeft = "[";

        public const string BracketMiddleRight = "]";

        public const string BracketBigLeft = "{";

        public const string BracketBigRight = "}";

        public const string Minus = "-";

        public const string Plus = "+";

        public const string Comma = ",";

        public const string CommaCh = "，";

        public const string Point = ".";

        public const string VerticalLine = "|";

        public const string UnderLine = "_";

        public const string Blank = " ";

        public const string Green = "#00FF00";

        public const string Red = "#FF0000";

        public const string Yellow = "#FFFF00";

        public const string White = "#FFFFFF";

        public const string Black = "#000000";

        /// <summary>
        /// Replaced by a real line break in FormatUIString.
        /// </summary>
        public const string LineBreakInUI = "#n";

        public const string LineEnding = "\n";

        /// <summary>
        /// Replaced by a real line break in TransformString.
        /// </summary>
        public const string NewLine = "&n";

        public const string Star = "*";

        public const string WhiteSpace = " ";

        public static readonly string[] Diagonals = { "/", @"\" };

        public static readonly string[] LineEndings = { LineEnding, "\r\n" };

        /// <summary>
        /// Shared scratch buffer. Each method that writes to it does so inside s_StringBuilderLock,
        /// clears it first and returns ToString, so no text carries over from one call to the next.
        /// </summary>
        private static readonly StringBuilder s_StringBuilder = new StringBuilder();

        /// <summary>
        /// Serializes use of s_StringBuilder across threads. Monitor locks are reentrant, so
        /// UndleLineToPascalName can call the Replace extension, which takes this lock again,
        /// without blocking.
        /// </summary>
        private static readonly object s_StringBuilderLock = new object();

        /// <summary>
        /// UTF-16 encoder used only by GetEncoderLength. Each call passes flush true, so no partial
        /// state is left for the next call.
        /// </summary>
        private static readonly Encoder s_Encoder = Encoding.Unicode.GetEncoder();

        private const string TextBlankFormat = "<b>{0}</b>";

        private const string TextItalicFormat = "<i>{0}</i>";

        /// <summary>
        /// Argument {0} is the text and {1} is the colour, matching how FormatColor passes them.
        /// </summary>
        private const string TextColorFormat = "<color={1}>{0}</color>";

        private const string TextSizeFormat = "<size={1}>{0}</size>";

        /// <summary>
        /// For example, FormatImage("icon", 28, 1f) gives "&lt;quad name=icon size=28 width=1
        /// /&gt;".
        /// </summary>
        private const string ImageFormat = "<quad name={0} size={1} width={2} />";

        /// <summary>
        /// The text is shown in square brackets. For example, FormatLink("Go", "x") gives "&lt;a
        /// href=x&gt;[Go]&lt;/a&gt;".
        /// </summary>
        private const string LinkFormat = "<a href={1}>[{0}]</a>";

        public const string CommnetLineKeywordString = "#";

        public const string MAX = "MAX";

        public static readonly UnityEngine.Color ColorGreen = new UnityEngine.Color(0.16f, 0.88f, 0.16f);

        public static readonly UnityEngine.Color ColorBlue = new UnityEngine.Color(0.26f, 0.76f, 1f);

        public static readonly UnityEngine.Color ColorPurple = new UnityEngine.Color(0.82f, 0.2f, 1f);

        public static readonly UnityEngine.Color ColorYellow = new UnityEngine.Color(1f, 0.83f, 0.14f);

        public static readonly UnityEngine.Color ColorRed = new UnityEngine.Color(0.96f, 0.13f, 0.13f);

        public static readonly UnityEngine.Color ColorGray = new UnityEngine.Color(0.56f, 0.56f, 0.56f);
        
        public static readonly UnityEngine.Color ColorOrange = new UnityEngine.Color(1f, 0.47f, 0f);

        public static readonly UnityEngine.Color ColorWhite =
            new UnityEngine.Color(1f, 1f, 1f);


        public const char StarChar = '*';

        public const char CommnetLineKeywordChar = '#';

        public const char TabChar = '\t';

        public const char VerticalLineChar = '|';

        public const char PercentChar = '%';

        public const char CommaChar = ',';

        public const char UnderLineChar = '_';

        public const char PointChar = '.';

        public const char WhiteSpaceChar = ' ';

        public const char DivideChar = '/';

        public const char RightDiagonalChar = '\\';

        public const char SemicolonChar = ';';

        //万位数字个数
        private const int Wlenght = 5;

        /// <summary>
        /// The isTenWan path of ShowMillionUnits prints numbers with fewer digits than this in
        /// full.
        /// </summary>
        private const int TWlenght = 6;

        //亿位数字个数
        private const int YLimit = 9;
        #endregion

        public static string FormatBlank(this string text)
        {
            return string.Format(TextBlankFormat, text);
        }

        /// <summary>
        /// Cuts off the low digits without rounding. With isTenWan false, 12345 (5 digits) becomes
        /// "1W" because 5 - 4 digits are kept, and 9999 is returned as is. With isTenWan true,
        /// 12345 stays whole and 123456 becomes "12W". Any value of 9 or more digits takes the Y
        /// branch: 123456789 becomes "1Y" and 1234567890 becomes "12Y". The minus sign of a
        /// negative number counts toward the length.
        /// </summary>
        public static string ShowMillionUnits(long number, bool isTenWan = false)
        {
            var str = number.ToString();
            if (!isTenWan && str.Length < Wlenght)
            {
                return str;
            }
            else if (isTenWan && str.Length< TWlenght)
            {
                return str;
            }
            else
            {
                if (str.Length < YLimit)
                {
                    return str.Substring(0, str.Length - (Wlenght - 1)) + "W";
                }
                else
                {
                    // Keeps length - 8 leading digits, so each "Y" unit is 10^8.
                    return str.Substring(0, str.Length - YLimit + 1) + "Y";
                }

            }
        }

        /// <summary>
        /// Reads the output of the long overload. The last character is dropped and the remaining
        /// digits are passed to the text dictionary as a Wan or Yi entry. For example, "12W" sends
        /// "12" to TextDictType.Wan. A string with neither letter is returned unchanged.
        /// </summary>
        public static string ShowMillionUnits(this string number)
        {
            if (number == "")
            {
                LogManager.LogWarning("string is null");
                return "";
            }

            string endSpit;
            var spit = number.Substring(0, number.Length - 1);
            if (number.Contains("W"))
            {
                endSpit = ManagerMediator.TextDict.GetString(TextDictType.Wan, spit);
            }
            else if (number.Contains("Y"))
            {
                endSpit = ManagerMediator.TextDict.GetString(TextDictType.Yi, spit);
            }
            else
            {
                return number;
            }
            return endSpit;
        }

        public static string FormatItalic(this string text)
        {
            return string.Format(TextItalicFormat, text);
        }

        public static string FormatColor(this string text, UnityEngine.Color color)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            // ToHtmlStringRGB yields six hex digits without alpha, so the colour's alpha is not
            // carried into the tag.
            return FormatColor(text, "#" + ColorUtility.ToHtmlStringRGB(color));
        }

        public static string FormatColor(this string text, string color)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(color))
            {
                return string.Empty;
            }

            return string.Format(TextColorFormat, text, color);
        }

        public static string FormatSize(this string text, int size)
        {
            // A non-positive size returns an empty string, dropping the text as well as the tag.
            if (string.IsNullOrEmpty(text) || size <= 0)
            {
                return string.Empty;
            }

            return string.Format(TextSizeFormat, text, size);
        }

        public static string FormatImage(this string text, int size, float width)
        {
            return string.Format(ImageFormat, text, size, width);
        }

        public static string FormatLink(this string text, string link)
        {
            return string.Format(LinkFormat, text, link);
        }

        /// <summary>
        /// Gives eight uppercase hex digits RRGGBBAA with no leading '#'. For example, opaque red
        /// gives "FF0000FF". HexToColor reads exactly this layout back.
        /// </summary>
        public static string ColorToHex(UnityEngine.Color color)
        {
            int r = Mathf.RoundToInt(color.r * 255.0f);
            int g = Mathf.RoundToInt(color.g * 255.0f);
            int b = Mathf.RoundToInt(color.b * 255.0f);
            int a = Mathf.RoundToInt(color.a * 255.0f);
            return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", r, g, b, a);
        }

        /// <summary>
        /// Expects at least eight hex characters in RRGGBBAA order with no '#'. A shorter string or
        /// a non-hex pair makes Substring or byte.Parse throw.
        /// </summary>
        public static Color HexToColor(this string hex)
        {
            byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
            byte a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);

            float rf = r / 255.0f;
            float gf = g / 255.0f;
            float bf = b / 255.0f;
            float af = a / 255.0f;

            return new Color(rf, gf, bf, af);
        }

        /// <summary>
        /// 将包含emoji表情文本转化为链接图文模式文本
        /// </summary>
        /// <param name="faceText">原文本</param>
        /// <returns>新文本</returns>
        public static string UIEmojiTextToLinkImageText(this string faceText)
        {
            // The matches come from the string passed in, so reassigning faceText inside the loop
            // does not change which tokens are visited.
            foreach (Match match in _faceRegex.Matches(faceText))
            {
                var faceid = match.Groups[0].ToString();
                // Takes the three digits after '#'. For example, "#012" gives ToInt("012") = 12.
                int emoji = ToInt(faceid.Substring(1, 3));//获取表情id
                if (ManagerMediator.DataManager.IsTableContainsRow<TableTemplateChatEmoji>(emoji))
                {
                    String itemid = (ManagerMediator.DataManager.GetTableData<TableTemplateChatEmoji>(emoji).Icon);
                    // string.Replace swaps every copy of this token at once, so a later match of
                    // the same token finds nothing left to replace. Tokens with no table row are
                    // left as text.
                    faceText = faceText.Replace(faceid, FormatImage(itemid.ToString(), 28, 1f));//将文本转化为图片对象
                }
            }
            return faceText;
        }

        /// <summary>
        /// Counts every "#NNN" token, including ones the emoji table lacks and that
        /// UIEmojiTextToLinkImageText therefore leaves as text.
        /// </summary>
        public static int GetUIEmojiTextToLinkImageCount(this string faceText)
        {
            return _faceRegex.Matches(faceText).Count;
        }
        /// <summary>
        /// 屏蔽掉表情字符
        /// </summary>
        public static string EmojiShield(this string sourceText)
        {
            // \p{Cs} matches surrogate code units, so every character outside the Basic
            // Multilingual Plane is removed as a whole, both halves of the pair.
            return Regex.Replace(sourceText, @"\p{Cs}", "");
        }
        //  获取字符宽度 单位像素
        public static void GetStrWight(this string sourceText, string fontPath, int fontSize, Action<int> action = null)
        {
            // The width is delivered only through action, never returned. If the font fails to
            // load, action still runs and receives 0.
            RFontLoader.Load(fontPath, (isOk, font) =>
            {
                int strLenght = 0;
                if (isOk && null != font)
                {
                    // Makes the glyphs available at this size, so that GetCharacterInfo below can
                    // report their advance widths.
                    font.RequestCharactersInTexture(sourceText, fontSize);
                    for (int i = 0; i < sourceText.Length; i++)
                    {
                        CharacterInfo ch;
                        font.GetCharacterInfo(sourceText[i], out ch, fontSize);
                        strLenght += ch.advance;
                    }
                }
                if (action != null)
                    action(strLenght);
            },true);
          
        }
        /// <summary>
        /// 处理过长没有着色的字符串
        /// </summary>
        public static string InterceptionCompleteText(this string faceText, int startIndex, int lenght)
        {
            // A negative startIndex is not caught here, and Substring throws for it.
            if (startIndex >= faceText.Length)
            {
                LogManager.LogError("startIndex >= faceText.Length");
                return string.Empty;
            }
            int lenghtCount = Math.Min(lenght, faceText.Length - startIndex);
            var useString = faceText.Substring(startIndex, lenghtCount);
            var splitIndex = lenghtCount;
            var useCharArray = useString.ToCharArray();
            // An emoji token is '#' plus three digits. A '#' within the last three kept characters
            // means its token would be cut short, so the text is truncated just before that '#'.
            // For example, "abc#012" with start 0 and length 5 keeps "abc#0", finds '#' at index 3
            // and returns "abc".
            int startOffsetIndex = Math.Max(lenghtCount - 3, 0);
            for (int i = startOffsetIndex; i < useCharArray.Length; i++)
            {
                if (useCharArray[i] == '#')
                {
                    splitIndex = i;
                    break;
                }
            }
            return new string(useCharArray, 0, splitIndex);
        }
        public static string FilterSpaceStr(string sourcestr)
        {
            // Removes all whitespace, including whitespace between words. For example, "a b\tc"
            // becomes "abc".
            return new Regex("\\s{1,}", RegexOptions.IgnoreCase).Replace(sourcestr, string.Empty).Trim();
        }
        /// <summary>
        /// Group 1 holds the style list and group 2 the text up to the first '&gt;'. For example,
        /// "&lt;c=#FF0000,s=20,b,&amp;Hi&gt;" gives text "Hi".
        /// </summary>
        private static readonly Regex _textRegex = new Regex(@"<c=(.+?)&(.+?)>", RegexOptions.Singleline);

        /// <summary>
        /// Each pattern needs a trailing comma, and the bold and italic flags also need a leading
        /// one. The index of each pattern is the case number used in UITextToUnity's switch.
        /// </summary>
        private static readonly Regex[] _textRegexes = new[] {
                                                                 new Regex(@"c=#([0-9a-fA-F]+|red|green|blue|black|yellow|white),", RegexOptions.Singleline),
                                                                 new Regex(@"s=([0-9]+),", RegexOptions.Singleline),
                                                                 new Regex(@",([b]+),", RegexOptions.Singleline),
                                                                 new Regex(@",([i]+),", RegexOptions.Singleline)
                                                             };

        /// <summary>
        /// Matches '#' followed by exactly three digits, the emoji token form.
        /// </summary>
        private static readonly Regex _faceRegex = new Regex(@"#[0-9]{3}", RegexOptions.Singleline);

        /// <summary>
        /// article_tag文本转unity富文本标签
        /// </summary>
        public static string UITextToUnity(this string outputText)
        {
            // The style patterns scan the whole tag, not just group 1. Each wrap nests the result
            // of the previous one, so colour ends up innermost and italic outermost. For example,
            // "<c=#FF0000,s=20,b,&Hi>" becomes "<b><size=20><color=#FF0000>Hi</color></size></b>".
            foreach (Match tagMatch in _textRegex.Matches(outputText))
            {
                var inputText = tagMatch.Groups[2].ToString();

                for (int index = 0; index < _textRegexes.Length; ++index)
                {
                    foreach (Match match in _textRegexes[index].Matches(tagMatch.ToString()))
                    {
                        var mcg = match.Groups[1];
                        switch (index)
                        {
                            case 0:
                                inputText = inputText.FormatColor("#" + mcg);
                                break;

                            case 1:
                                inputText = inputText.FormatSize(mcg.ToString().ToInt());
                                break;

                            case 2:
                                inputText = inputText.FormatBlank();
                                break;

                            case 3:
                                inputText = inputText.FormatItalic();
                                break;
                        }
                    }
                }

                // Replaces every identical copy of this tag in the output, not just the matched
                // one.
                outputText = outputText.Replace(tagMatch.ToString(), inputText);
            }

            return outputText;
        }
        /// <summary>
        /// 屏蔽关键词
        /// </summary>
        public static string KeywordShield(this string sourceText)
        {
            return sourceText;
        }
        /// <summary>
        /// 注意文本显示长度，需要先转换成unity文本在屏蔽颜色字符
        /// </summary>
        public static string ShieldColorChars(this string sourceText)
        {
            // Converts the custom markup first, so that its colours turn into <color> tags that
            // this pattern can strip. Size, bold and italic tags stay in the result.
            return new Regex(@"<color=#([0-9a-fA-F]+|red|green|blue|black|yellow|white)>|</color>", RegexOptions.Singleline).Replace(sourceText.UITextToUnity(), "");
        }

        /// <summary>
        /// 在字符两边加上括号
        /// </summary>
        public static string GetBraceText(this string str)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                s_StringBuilder.Append("(");
                s_StringBuilder.Append(str);
                s_StringBuilder.Append(")");
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// 两个字符串中间加个空格
        /// </summary>
        public static string GetBlankText(string str1, string str2)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                s_StringBuilder.Append(str1);
                s_StringBuilder.Append(" ");
                s_StringBuilder.Append(str2);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// 在字符前面加上 (，后面加上%）
        /// </summary>
        public static string GetPerText(this string str)
        {
            // For example, "50" becomes "(50%)".
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                s_StringBuilder.Append("(");
                s_StringBuilder.Append(str);
                s_StringBuilder.Append("%");
                s_StringBuilder.Append(")");
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// 括号
        /// </summary>
        public static string GetBracketsText(string sCur, string sMax)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                s_StringBuilder.Append("(");
                s_StringBuilder.Append(sCur);
                s_StringBuilder.Append("/");
                s_StringBuilder.Append(sMax);
                s_StringBuilder.Append(")");
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// For example, (3, 10) gives "(3/10)".
        /// </summary>
        public static string GetBracketsText(int iCur, int iMax)
        {
            return GetBracketsText(iCur.ToString(), iMax.ToString());
        }

        /// <summary>
        /// 中括号
        /// </summary>
        public static string GetBracketsText(this string sStr)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                s_StringBuilder.Append("[");
                s_StringBuilder.Append(sStr);
                s_StringBuilder.Append("]");
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// 除号
        /// </summary>
        public static string GetDivideText(string sCur, string sMax)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                s_StringBuilder.Append(sCur);
                s_StringBuilder.Append("/");
                s_StringBuilder.Append(sMax);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// For example, (3, 10) gives "3/10", with no brackets.
        /// </summary>
        public static string GetDivideText(int iCur, int iMax)
        {
            return GetDivideText(iCur.ToString(), iMax.ToString());
        }

        /// <summary>
        /// For example, ("HP", "100") gives "HP:100".
        /// </summary>
        public static string GetColonText(string sPre, string sStd)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                s_StringBuilder.Append(sPre);
                s_StringBuilder.Append(":");
                s_StringBuilder.Append(sStd);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// 两个字符串拼接
        /// </summary>
        public static string AddText(string str1, string str2)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                s_StringBuilder.Append(str1);
                s_StringBuilder.Append(str2);
                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// 拼接字符串
        /// </summary>
        public static string LinkText(params string[] strings)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                for (int i = 0, iMax = strings.Length; i < iMax; i++)
                {
                    s_StringBuilder.Append(strings[i]);
                }

                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// 通过拼接分隔符形式拼接字符串
        /// </summary>
        public static string LinkTextWithSplitString(string splitString, params string[] strs)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                for (int i = 0, iMax = strs.Length; i < iMax; i++)
                {
                    // The separator goes only between items. For example, "," with "a", "b", "c"
                    // gives "a,b,c", and an empty array gives "".
                    if (i != 0)
                    {
                        s_StringBuilder.Append(splitString);
                    }

                    s_StringBuilder.Append(strs[i]);
                }
                return s_StringBuilder.ToString();
            }
        }
        /// <summary>
        /// Works the same as the array overload but takes a List.
        /// </summary>
        public static string LinkTextWithSplitString(string splitString, List<string> strs)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                for (int i = 0, iMax = strs.Count; i < iMax; i++)
                {
                    if (i != 0)
                    {
                        s_StringBuilder.Append(splitString);
                    }

                    s_StringBuilder.Append(strs[i]);
                }
                return s_StringBuilder.ToString();
            }
        }
        /// <summary>
        /// 每段后面拼接结尾字符串
        /// </summary>
        public static string LinkTextWithEndString(string endString, params string[] strs)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                // Unlike LinkTextWithSplitString, the end string follows every item, including the
                // last. For example, ";" with "a", "b" gives "a;b;".
                for (int i = 0, iMax = strs.Length; i < iMax; i++)
                {
                    s_StringBuilder.Append(strs[i]);
                    s_StringBuilder.Append(endString);
                }
                return s_StringBuilder.ToString();
            }
        }
        /// <summary>
        /// 拼接字符串
        /// </summary>
        public static string LinkText(params object[] objects)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }

                for (int i = 0, iMax = objects.Length; i < iMax; i++)
                {
                    // Null entries are skipped, so they add nothing to the result.
                    if (objects[i] != null)
                    {
                        s_StringBuilder.Append(objects[i]);
                    }
                }

                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts only "True" or "False", in any case, and returns false for
        /// null. Any other text, such as "1", throws, is logged and yields false.
        /// </summary>
        public static bool ToBool(this string str)
        {
            try
            {
                return Convert.ToBoolean(str);
            }
            catch (Exception e)
            {
                LogManager.LogError(e, " StringToBool error from ", str);
                return false;
            }
        }

        /// <summary>
        /// Builds the value one digit at a time. For example, "-42" gives 0*10+4 = 4, then 4*10+2 =
        /// 42, negated to -42. An empty string and a lone "-" both give 0.
        /// </summary>
        public static int ToInt(this string str)
        {
            int value = 0;
            bool positive = true;

            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    if (i == 0)
                    {
                        positive = false;
                    }
                    else
                    {
                        // A '-' after the first position is rejected with the same -1 used for any
                        // non-digit. The input "-1" also parses to -1, so the result alone does
                        // not show whether parsing failed.
                        LogManager.LogError(" StringToInt error from ", str);
                        return -1;
                    }
                }
                else
                {
                    int t = str[i] - '0';

                    if (t < 0 || t > 9)
                    {
                        // Any character outside '0'-'9' ends parsing with -1, and unlike a
                        // misplaced '-', it is not logged. This includes spaces, '+' and '.'.
                        return -1;
                    }

                    value = value * 10 + t;
                }
            }

            if (!positive)
            {
                value = -value;
            }

            return value;
        }

        /// <summary>
        /// Uses the same digit rules as ToInt but reports failure through the return value. On
        /// failure, value keeps whatever was accumulated so far. For example, "12a" returns false
        /// with value 12.
        /// </summary>
        public static bool TryToInt(this string str, out int value)
        {
            value = 0;
            bool positive = true;

            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    if (i == 0)
                    {
                        positive = false;
                    }
                    else
                    {
                        LogManager.LogError(" StringTryToInt error from ", str);
                        return false;
                    }
                }
                else
                {
                    int t = str[i] - '0';

                    if (t < 0 || t > 9)
                    {
                        return false;
                    }

                    value = value * 10 + t;
                }
            }

            if (!positive)
            {
                value = -value;
            }

            return true;
        }

        /// <summary>
        /// 字符串转成int数组
        /// </summary>
        public static int[] ToIntArray(this string str, string splitString)
        {
            try
            {
                if (string.IsNullOrEmpty(str) || string.IsNullOrEmpty(splitString))
                {
                    return new int[0];
                }

                // StringSplitOptions.None keeps empty pieces. For example, "1,2,,3" with "," gives
                // [1, 2, 0, 3] and logs an error for the empty piece, because ToInt("") is 0. A
                // non-numeric piece becomes -1.
                string[] strs = str.Split(new string[] { splitString }, StringSplitOptions.None);
                int[] arrays = new int[strs.Length];

                for (int i = 0; i < strs.Length; ++i)
                {
                    if (string.IsNullOrEmpty(strs[i]))
                    {
                        LogManager.LogError("Can't convert [", str, "] to int array");
                    }

                    arrays[i] = ToInt(strs[i]);
                }

                return arrays;
            }
            catch (Exception e)
            {
                LogManager.LogError("Can't convert [", str, "] to int array ", e);
                return new int[0];
            }
        }

        /// <summary>
        /// A '-' anywhere is rejected with uint.MaxValue, so that value doubles as the failure
        /// marker.
        /// </summary>
        public static uint ToUInt(this string str)
        {
            uint value = 0;

            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    LogManager.LogError(" ToUInt error from ", str);
                    return uint.MaxValue;
                }
                else
                {
                    // For a character below '0' the subtraction is negative and the cast wraps it
                    // to a huge uint, so the "> 9" test catches it. The "< 0" test can never be
                    // true for a uint.
                    uint t = (uint)(str[i] - '0');

                    if (t < 0 || t > 9)
                    {
                        return uint.MaxValue;
                    }

                    value = value * 10 + t;
                }
            }

            return value;
        }

        /// <summary>
        /// Same rules as ToInt in 64 bits. Bad input gives -1L, the same value that "-1" parses to.
        /// </summary>
        public static long ToLong(this string str)
        {
            long value = 0;
            bool positive = true;

            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    if (i == 0)
                    {
                        positive = false;
                    }
                    else
                    {
                        LogManager.LogError(" ToLong error from ", str);
                        return -1L;
                    }
                }
                else
                {
                    long t = str[i] - '0';

                    if (t < 0 || t > 9)
                    {
                        return -1L;
                    }

                    value = value * 10 + t;
                }
            }

            if (!positive)
            {
                value = -value;
            }

            return value;
        }

        /// <summary>
        /// Same rules as ToUInt in 64 bits. ulong.MaxValue is the failure marker, and wrapped
        /// characters below '0' fail the "&gt; 9" test.
        /// </summary>
        public static ulong ToULong(this string str)
        {
            ulong value = 0;

            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    LogManager.LogError(" ToULong error from ", str);
                    return ulong.MaxValue;
                }

                else
                {
                    ulong t = (ulong)(str[i] - '0');

                    if (t < 0 || t > 9)
                    {
                        return ulong.MaxValue;
                    }

                    value = value * 10 + t;
                }
            }

            return value;
        }

        /// <summary>
        /// powValue stays 0 for the integer part. Once '.' is seen, it holds the weight of the next
        /// fractional digit. For example, "3.25" gives 3, then 3 + 2*0.1 = 3.2, then 3.2 + 5*0.01 =
        /// 3.25. Bad characters give -1.
        /// </summary>
        public static float ToFloat(this string str)
        {
            float value = 0.0f;
            bool positive = true;
            float powValue = 0.0f;
            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    if (i == 0)
                    {
                        positive = false;
                    }
                    else
                    {
                        LogManager.LogError(" ToFloat error from ", str);
                        return -1;
                    }
                }
                else if (str[i] == '.')
                {
                    // Another '.' later in the string resets the weight to 0.1.
                    powValue = 0.1f;
                }
                else
                {
                    int t = str[i] - '0';

                    if (t < 0 || t > 9)
                    {
                        return -1.0f;
                    }

                    // MathUtils.IsEqual is used here because the weight is a float.
                    if (MathUtils.IsEqual(powValue, 0.0f))
                    {
                        value = value * 10 + t;
                    }
                    else
                    {

                        value += t * powValue;
                        powValue *= 0.1f;
                        // The weight reaches 1e-6 after the fifth fractional digit. Once
                        // MathUtils.IsEqual reports that, the loop stops and any further digits
                        // are ignored.
                        if (MathUtils.IsEqual(powValue, 0.000001f))
                        {
                            break;
                        }
                    }
                }
            }

            if (!positive)
            {
                value = -value;
            }

            return value;
        }

        /// <summary>
        /// Checks characters only, not overall form. An empty string, "-", "." and "1.2.3" all
        /// return true. Only a '-' after the first position is logged before returning false.
        /// </summary>
        public static bool IsNumeric(this string str)
        {
            for (int i = 0; i < str.Length; ++i)
            {
                if (str[i] == '-')
                {
                    if (i != 0)
                    {
                        LogManager.LogWarning("IsNumeric StringToInt error from ", str);
                        return false;
                    }
                }
                else if (str[i] == '.')
                {
                }
                else
                {
                    int t = str[i] - '0';

                    if (t < 0 || t > 9)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public static string ToLimitedPrecisionDecimalString(this string str, bool isFloatHighPrecision)
        {
            try
            {
                float t = ToFloat(str);
                // Goes through ToFloat, so bad input becomes -1 rather than an exception. The
                // low-precision format keeps at most two decimals and drops trailing zeros. For
                // example, 3.14159 gives "3.14" and 2.50 gives "2.5".
                return isFloatHighPrecision ? (Convert.ToDecimal(t).ToString("#0.#######")) : (Convert.ToDecimal(t).ToString("#0.##"));
            }
            catch (Exception e)
            {
                LogManager.LogError(e, " StringToLimitedPrecisionDecimalString error from ", str);
                return string.Empty;
            }
        }

        public static Vector3 ToVector3(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                LogManager.LogError("StringToVector3 error from ", str);
                return Vector3.zero;
            }

            // Needs exactly three comma-separated parts. For example, "1,2.5,-3" gives (1, 2.5,
            // -3), and any other count returns Vector3.zero without logging.
            string[] segs = str.Split(new char[] { ',' });
            if (segs.Length != 3)
            {
                return Vector3.zero;
            }

            return new Vector3(ToFloat(segs[0]), ToFloat(segs[1]), ToFloat(segs[2]));
        }

        public static T ToEnum<T>(this string str, T defaultEnum)
        {
            if (string.IsNullOrEmpty(str))
            {
                LogManager.LogError(" StringToEnum error from ", str);
                return defaultEnum;
            }

            try
            {
                string typeName = TypeUtils.GetTypeNameWithoutNamespace<T>();

                SortedDictionary<string, object> enumMaps;
                // On the first call for a type, TypeUtils builds its name-to-value map, which is
                // cached in _enumMaps for later calls. A name with no entry returns defaultEnum.
                if (!_enumMaps.TryGetValue(typeName, out enumMaps))
                {
                    enumMaps = TypeUtils.GetEnumSortedDictionary<T>();
                    _enumMaps.Add(typeName, enumMaps);
                }

                object value;
                if (!enumMaps.TryGetValue(str, out value))
                {
                    return defaultEnum;
                }

                return (T)value;
            }
            catch (Exception e)
            {
                LogManager.LogError(e, " StringToEnum error from ", str);
                return defaultEnum;
            }
        }

        /// <summary>
        /// For example, "a&amp;nb&amp;rc" becomes "a\nb c".
        /// </summary>
        public static string TransformString(this string str)
        {
            return str.Replace(NewLine, LineEnding).Replace("&r", WhiteSpace);
        }

        /// <summary>
        /// "-1" is treated as an empty cell, the same as null or "".
        /// </summary>
        public static bool IsValidTabString(this string str)
        {
            return !string.IsNullOrEmpty(str) && !str.Equals("-1");
        }

        /// <summary>
        /// Cache filled lazily by ToEnum, keyed by the enum type's name without namespace.
        /// </summary>
        private static readonly SortedDictionary<string, SortedDictionary<string, object>> _enumMaps = new SortedDictionary<string, SortedDictionary<string, object>>();

        public static int CalcIndexCount(this string str, char value, int startIndex = 0)
        {
            int index = str.IndexOf(value, startIndex);
            int count = 0;
            // Each search starts one past the previous hit, so adjacent matches are each counted.
            // For example, "a,,b" with ',' gives 2. The final IndexOf at str.Length returns -1 and
            // ends the loop.
            for (; -1 != index; ++index, index = str.IndexOf(value, index))
                ++count;
            return count;
        }

        public static string GetLastSplitString(this string str, char splitChar)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            int lastSplitIndex = str.LastIndexOf(splitChar);

            // LastIndexOf never returns more than Length - 1, so any match reaches the Substring
            // branch below. For example, "a/b/c" with '/' gives "c", "a/" gives "", and a string
            // with no separator comes back whole.
            if (lastSplitIndex < 0 || lastSplitIndex > str.Length)
            {
                return str;
            }
            else if (lastSplitIndex != str.Length)
            {
                return str.Substring(lastSplitIndex + 1, str.Length - lastSplitIndex - 1);
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Drops everything up to and including the first separator. For example, "a.b.c" with '.'
        /// gives "b.c".
        /// </summary>
        public static string GetSplitStringExceptFirst(this string str, char splitChar)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            int firstIndex = str.IndexOf(splitChar);

            if (firstIndex >= 0)
            {
                return str.Substring(firstIndex + 1);
            }
            return str;
        }

        /// <summary>
        /// AppendFormat throws FormatException if the placeholders do not match args. After
        /// formatting, every "#n" becomes "\n".
        /// </summary>
        public static string FormatUIString(this string format, params object[] args)
        {
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }

            lock (s_StringBuilderLock)
            {
                s_StringBuilder.Remove(0, s_StringBuilder.Length);
                s_StringBuilder.AppendFormat(format, args);
                s_StringBuilder.Replace(StringUtils.LineBreakInUI, StringUtils.LineEnding);

                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// 下划线命名转帕斯卡命名
        /// </summary>
        /// <param name="underLineName"> 用下划线隔开的字符串</param>
        public static string UndleLineToPascalName(string underLineName, int frontUpperCharCount = 1)
        {
            lock (s_StringBuilderLock)
            {
                if (string.IsNullOrEmpty(underLineName))
                {
                    return string.Empty;
                }

                // Lowercasing first means only the letters capitalized below end up uppercase. For
                // example, "HERO_SKILL_ID" becomes "HeroSkillId". Empty pieces from doubled or
                // leading underscores are skipped.
                string[] strArray = underLineName.Trim().ToLowerInvariant().Split('_');

                for (int i = 0; i < strArray.Length; ++i)
                {
                    if (!string.IsNullOrEmpty(strArray[i]))
                    {
                        if (i == 0)
                        {
                            // The first piece gets its first frontUpperCharCount letters
                            // uppercased. For example, with 2, "hero" becomes "HEro". A first
                            // piece shorter than the count makes Substring throw.
                            string str = strArray[i].Substring(0, frontUpperCharCount);
                            strArray[i] = strArray[i].Replace(str, str.ToUpperInvariant(), 0, str.Length);
                        }
                        else
                        {
                            // Replace here is this class's ranged extension, limited to index 0
                            // and one character, so only the first letter changes even if that
                            // letter repeats in the piece.
                            strArray[i] = strArray[i].Replace(strArray[i][0].ToString(), strArray[i][0].ToString().ToUpperInvariant(), 0, 1);
                        }
                    }
                }

                // Clearing comes after the loop because each Replace call above reuses and clears
                // the shared builder itself.
                s_StringBuilder.Remove(0, s_StringBuilder.Length);

                foreach (string str in strArray)
                {
                    s_StringBuilder.Append(str);
                }

                return s_StringBuilder.ToString();
            }
        }

        public static string Replace(this string str, string oldStr, string newStr, int index, int count)
        {
            lock (s_StringBuilderLock)
            {
                s_StringBuilder.Remove(0, s_StringBuilder.Length);

                s_StringBuilder.Append(str);
                // StringBuilder.Replace with a start index and count only changes matches wholly
                // inside that range. For example, Replace("aXaX", "X", "Y", 0, 2) gives "aYaX".
                s_StringBuilder.Replace(oldStr, newStr, index, count);

                return s_StringBuilder.ToString();
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes. The result is 32 lowercase hex characters.
        /// </summary>
        public static string GetMD5(string str)
        {
            return GetMD5(Encoding.UTF8.GetBytes(str));
        }

        public static string GetMD5(byte[] bytes)
        {
            using (MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider())
            {
                return GetMD5FromHash(md5CSP.ComputeHash(bytes));
            }
        }

        public static string GetMD5FromHash(byte[] hashData)
        {
            lock (s_StringBuilderLock)
            {
                if (s_StringBuilder.Length > 0)
                {
                    s_StringBuilder.Remove(0, s_StringBuilder.Length);
                }
                for (int i = 0; i < hashData.Length; ++i)
                {
                    // "x2" writes each byte as two lowercase hex digits, padding with a leading
                    // zero. For example, 10 becomes "0a".
                    s_StringBuilder.Append(hashData[i].ToString("x2"));
                }

                return s_StringBuilder.ToString();
            }
        }

        public static string ArabNumberToChn(decimal arab)
        {

            // A custom numeric format interleaves literal letters with digit placeholders. The
            // nested Regex.Replace uses .NET balancing groups to drop leading non-significant
            // characters and collapse zero runs, keeping only the b and z captures. The outer
            // Replace then maps each remaining character to the lookup-string entry at index
            // (character - '-').
            return Regex.Replace(Regex.Replace(arab.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A", CultureInfo.InvariantCulture), @"((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\.]|$))))", "${b}${z}"), ".", m => "负 空零一二三四五六七八九空空空空空空空分角十百千万亿兆京垓秭穰"[m.Value[0] - '-'].ToString());

        }

        /// <summary>
        /// 获取字符传UTF16字节长度
        /// </summary>
        public static int GetEncoderLength(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            // UTF-16 uses two bytes per char, and a surrogate pair counts as two chars. For
            // example, "ab" gives 4.
            return s_Encoder.GetByteCount(str.ToCharArray(), 0, str.Length, true);
        }
    }
}
