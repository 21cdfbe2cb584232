/*
 * Static helpers for the web pages: text cleanup and width-aware truncation, DES string encryption
 * to hyphenated hex and back, number and date checks, repeater paging with an HTML page bar, HTML
 * message boxes and script alerts, template reading and static page writing, client IP, OS and MAC
 * lookup, and a shell lookup of a file's type name. Most methods stand alone. BindPage checks the
 * page number with IsNumber, binds the repeater, then builds its bar with strPage, whose N.aspx
 * links it parses again on the next request. ReplaceString finishes with GetBanJiao, and
 * DecryptString reverses EncryptString when given the same key. Many members read
 * HttpContext.Current and so need a live request.
 */
using RALVIBEX.Bll;
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Runtime.InteropServices;

/// <summary>
/// 常用方法类
/// </summary>
public class FunClass
{
    /// <summary>
    /// Every method is static, so the constructor does nothing.
    /// </summary>
    public FunClass()
    {
    }

    #region 密码加密
    /// <summary>
    /// 密码加密
    /// </summary>
    /// <param name="str"></param>
    /// <param name="format">MD5,SHA1</param>
    public static string Encrypt(string str, string format)
    {
        // Delegates to FormsAuthentication.HashPasswordForStoringInConfigFile, which returns the
        // digest as an uppercase hexadecimal string. Because it is a one-way hash, a stored value
        // can only be checked by hashing the candidate with the same format and comparing the two.
        return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, format);
    }
    #endregion

    #region 替换HTML标记
    /// <summary>
    /// 替换HTML标记
    /// </summary>
    public static string ReplaceString(string text, int maxLength)
    {
        // Null or empty input returns an empty string before any regular expression runs.
        if (string.IsNullOrEmpty(text)) return string.Empty;
        // Truncation comes first, so maxLength counts raw characters including markup, and the
        // cleaned result is usually shorter. A negative maxLength makes Substring throw
        // ArgumentOutOfRangeException.
        if (text.Length > maxLength) text = text.Substring(0, maxLength);
        // Collapses any run of two or more whitespace characters, newlines included, into one
        // space. Running this before the tag step keeps the newlines that step inserts.
        text = Regex.Replace(text, @"[\s]{2,}", " ");	//two or more spaces
        // The ideographic space U+3000 is handled here because GetBanJiao at the end only converts
        // characters whose high byte is 0xFF.
        text = Regex.Replace(text, @"　", " ");	//全角空格
        // Inside these classes '|' is a literal, so [b|B] matches b, B or '|'. This turns <br>,
        // <BR/> and any opening tag starting with p into a newline, while closing tags such as
        // </p> are left for the catch-all step below.
        text = Regex.Replace(text, @"(<[b|B][r|R]/*>)+|(<[p|P](.|\n)*?>)", "\n"); //<br>
        // A &nbsp; entity, together with its repeats and the whitespace around it, becomes a
        // single space.
        text = Regex.Replace(text, @"(\s*&[n|N][b|B][s|S][p|P];\s*)+", " "); //&nbsp;
        // Removes every remaining tag, matching lazily up to the first '>' even across newlines.
        text = Regex.Replace(text, @"<(.|\n)*?>", string.Empty);  //任何标签
        // ASCII parentheses become spaces, whereas the next pattern deletes CJK and full-width
        // brackets, braces, angle brackets and question marks outright.
        text = Regex.Replace(text, @"\(|\)", " ");
        text = Regex.Replace(text, @"\[|\]|［|］|（|）|〔|〕|【|】|〈|〉|「|」|『|』|{|}|﹛|﹜|﹝|﹞|《|》|\<|\>|\?|？", "");

        text = text.Replace(">", "");
        text = text.Replace("<", "");
        text = text.Replace("'", " ");  //将单引号换成空格
        // Full-width letters, digits and punctuation are narrowed last, e.g. "ＡＢ１" becomes "AB1".
        return GetBanJiao(text);
    }
    #endregion

    #region 全角转化为半角
    /// <summary>
    /// 全角转化为半角
    /// </summary>
    public static string GetBanJiao(string quanJianString)
    {
        // A null argument throws NullReferenceException here; ReplaceString screens out null
        // before calling.
        char[] c = quanJianString.ToCharArray();
        for (int i = 0; i < c.Length; i++)
        {
            // Encoding.Unicode is UTF-16 little-endian, so b[0] is the low byte and b[1] the high
            // byte of the code unit.
            byte[] b = Encoding.Unicode.GetBytes(c, i, 1);
            if (b.Length == 2)
            {
                // Code units U+FF01 to U+FF5E have high byte 0xFF and sit exactly 0xFEE0 above
                // ASCII '!' to '~'. Adding 32 to the low byte and clearing the high byte removes
                // that offset: '１' U+FF11 has bytes 11 FF and becomes 31 00, which is '1'.
                if (b[1] == 255)
                {
                    b[0] = (byte)(b[0] + 32);
                    b[1] = 0;
                    c[i] = Encoding.Unicode.GetChars(b)[0];
                }
            }
        }
        return new string(c);
    }
    #endregion

    #region DES加密函数
    /// <summary>
    /// DES加密函数
    /// </summary>
    public static string EncryptString(string sInputString, string sKey)
    {
        // The plaintext is UTF-8 encoded and DecryptString decodes with UTF-8, so non-ASCII text
        // round-trips.
        byte[] data = Encoding.UTF8.GetBytes(sInputString);
        DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
        // DES needs an 8-byte key, so sKey must be exactly 8 ASCII characters or the Key setter
        // throws. The same bytes also serve as the IV, so DecryptString must be given the
        // identical key.
        DES.Key = Encoding.ASCII.GetBytes(sKey);
        DES.IV = Encoding.ASCII.GetBytes(sKey);
        ICryptoTransform DESEncrypt = DES.CreateEncryptor();
        // With the provider's default CBC mode and PKCS7 padding, the output length is a multiple
        // of 8 bytes. A 5-byte input yields 8 bytes, and an empty one yields a full 8-byte padding
        // block.
        byte[] result = DESEncrypt.TransformFinalBlock(data, 0, data.Length);
        // BitConverter.ToString writes uppercase hex pairs joined by hyphens, so 8 bytes become 23
        // characters such as "0A-FF-…". This is the exact shape DecryptString splits back apart.
        return BitConverter.ToString(result);

    }
    #endregion

    #region DES解密函数
    /// <summary>
    /// DES解密函数
    /// </summary>
    public static string DecryptString(string sInputString, string sKey)
    {
        // Each hyphen-separated piece is parsed as one byte, so an empty string or a non-hex piece
        // makes byte.Parse throw FormatException.
        string[] sInput = sInputString.Split("-".ToCharArray());
        byte[] data = new byte[sInput.Length];
        for (int i = 0; i < sInput.Length; i++)
        {
            data[i] = byte.Parse(sInput[i], System.Globalization.NumberStyles.HexNumber);
        }
        DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
        DES.Key = Encoding.ASCII.GetBytes(sKey);
        DES.IV = Encoding.ASCII.GetBytes(sKey);
        ICryptoTransform DESDecrypt = DES.CreateDecryptor();
        // A wrong key or altered data normally fails the padding check here and throws
        // CryptographicException.
        byte[] result = DESDecrypt.TransformFinalBlock(data, 0, data.Length);
        return Encoding.UTF8.GetString(result);
    }
    #endregion

    #region 判断是否是数字
    /// <summary>
    /// 判断是否是数字
    /// </summary>
    public static bool IsNumber(string strNumber)
    {
        // All four tests must pass: only digits, '.' and '-' may appear, there may not be two dots
        // or two minus signs, and the whole string must fit the real or the integer pattern.
        Regex notNumberRegex = new Regex("[^0-9.-]");
        Regex twoDotRegex = new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");
        Regex twoMinusRegex = new Regex("[0-9]*[-][0-9]*[-][0-9]*");
        string realNumberString = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
        string intNumberString = @"^([-]|[0-9])[0-9]*$";
        // Traced: "-1.5", ".5" and "42" return true. "5." fails because the real pattern needs a
        // trailing digit, "1.2.3" fails the two-dot test, and "1-2" matches neither anchored
        // pattern. A null argument makes IsMatch throw ArgumentNullException.
        Regex numberRegex = new Regex("(" + realNumberString + ")|(" + intNumberString + ")");
        return !notNumberRegex.IsMatch(strNumber) && !twoDotRegex.IsMatch(strNumber) && !twoMinusRegex.IsMatch(strNumber) && numberRegex.IsMatch(strNumber);
    }
    #endregion

    #region 截取指定长度标题
    /// <summary>
    /// 截取指定长度标题
    /// </summary>
    public static string cutTitle(string str, int len)
    {
        // Measures display width: characters above U+00FF count 2 and others count 1, while istr
        // tracks how many narrow characters have been seen. num starts at the full length, so a
        // string narrower than len is returned whole without an ellipsis. A null str throws here.
        int strLength = str.Length;
        int count = 0;
        int num = strLength;
        int istr = 0;
        char[] charstr = str.ToCharArray();
        for (int i = 0; i < charstr.Length; i++)
        {
            if (Convert.ToInt32(charstr[i]) > 255)
            {
                count = count + 2;
            }
            else
            {
                count = count + 1;
                istr = istr + 1;
            }
            // Once the width reaches len, the cut depends on parity. For an odd-length string the
            // current character is kept; for an even-length one it is kept only when the narrow
            // count is even.
            if (count >= len)
            {
                if ((num % 2) == 0)
                {
                    if ((istr % 2) == 0)
                    {
                        num = i + 1;
                        break;
                    }

                    num = i;
                    break;

                }

                num = i + 1;
                break;
            }
        }
        // Trace: "ab中文" (length 4) with len 3 reaches width 4 at '中' with istr 2, so num is 3 and
        // the result is "ab中...". "a中文" (length 3) with len 2 reaches width 3 at '中' and keeps it,
        // giving "a中...". The ellipsis is added only when something was cut and is not counted in
        // len.
        string title = str.Substring(0, num);
        if (str.Length > num)
        {
            return title + "...";
        }

        return title;
    }
    #endregion

    /// <summary>
    /// 前台分业码
    /// </summary>
    /// <param name="repeater"></param>
    /// <param name="table"></param>
    /// <param name="pagecount"></param>
    /// <param name="pagesize"></param>
    /// <param name="currentPage"></param>
    /// <param name="InorOut"></param>
    /// <param name="url"></param>
    /// <returns></returns>
    public static string BindPage(Repeater repeater, DataTable table, int pagecount, int pagesize, string currentPage, int InorOut, string url)
    {
        // pagecount is the total record count, which strPage prints in its summary. When it is
        // zero or less, nothing is bound to the repeater and an empty string comes back.
        string pageString = "";
        int thisPages;
        if (pagecount > 0)
        {
            //绑定分页控件,根据记录集
            PagedDataSource pds = new PagedDataSource();
            // PagedDataSource slices table.DefaultView, so any sort or filter already set on that
            // view decides which rows land on each page.
            pds.DataSource = table.DefaultView;
            pds.AllowPaging = true;
            pds.PageSize = pagesize;//设置每页显示的记录数
            // Page links built by strPage end in N.aspx, so "3.aspx" becomes "3". A null value is
            // treated as empty and gives page 1.
            currentPage = (currentPage ?? "").Replace(".aspx", "");//strPage的链接以N.aspx结尾
            if (currentPage != "")
            {
                if (IsNumber(currentPage))
                {
                    // Six characters always fit in an int. Numeric text of seven or more
                    // characters, even a long negative one like "-1234567", jumps to the last page
                    // instead.
                    if (currentPage.Length < 7)//防止整数溢出
                    {
                        if (!int.TryParse(currentPage, out thisPages) || thisPages < 1)
                        {
                            thisPages = 1;//小数、零或负数时为第一页
                        }
                        // Clamps to the real page count: asking for page 50 of 12 shows page 12.
                        if (thisPages > pds.PageCount)
                        {
                            thisPages = pds.PageCount;//当前页大于实际页数
                        }

                    }
                    else
                    {
                        thisPages = pds.PageCount;
                    }

                }
                else
                {
                    thisPages = 1;
                }

            }
            else
            {
                thisPages = 1;
            }

            // PagedDataSource counts pages from zero, so page 3 becomes index 2. The repeater is
            // bound before the bar is built, so both use the same page.
            pds.CurrentPageIndex = thisPages - 1;
            repeater.DataSource = pds;
            repeater.DataBind();
            // strPage receives the record count, the page size, the page count and the 1-based
            // page number.
            pageString = strPage(pagecount, pds.PageSize, pds.PageCount, thisPages, InorOut, url);
            return pageString;

        }
        else
        {
            return pageString;
        }

    }

    #region 公告条数,每页条数，页数,当前页,是否需要"首页末页",连接(不传数据默认为1)
    /// <summary>
    /// 公告条数,每页条数，页数,当前页,是否需要"首页末页",连接(不传数据默认为1)
    /// </summary>
    public static string strPage(int intCounts, int intPageSizes, int intPageCounts, int intThisPages, int InorOut, string strUrl)
    {
        int intCount = System.Convert.ToInt32(intCounts);
        int intPageCount = System.Convert.ToInt32(intPageCounts);
        int intPageSize = System.Convert.ToInt32(intPageSizes);
        int intPagebarCounts = 10; //显示页数优化(允许修改)		
        int intThisPage = System.Convert.ToInt32(intThisPages);
        int intBeginpage = 0;
        int intHalfPage = 0;
        int intEndpage = 0;
        string strPage = null;
        // Unlike BindPage, which clamps, an out-of-range page here falls back to page 1 for
        // display.
        if (intThisPages > intPageCounts)
        {
            intThisPage = 1;
        }
        // With 10 bar slots the half width is 5, which is used to centre the window of page
        // numbers.
        intHalfPage = intPagebarCounts / 2;
        strPage += "<div class='pagination'>";
        strPage += "<ul>";
        strPage += "<li style='width:200px;'>共 <font color=\"#a6ce39\">" + intCount.ToString() + "</font> 条记录 第 <font color=\"#a6ce39\">" + intThisPage.ToString() + "/" + intPageCount.ToString() + "</font> 页 每页 <font color=\"#a6ce39\">" + intPageSize.ToString() + "</font> 条 &nbsp;&nbsp;&nbsp;</li>";
        // First and previous link to strUrl + "1.aspx" and strUrl + (page − 1) + ".aspx", the form
        // BindPage parses back. With InorOut equal to 1, a middle page emits neither these links
        // nor the greyed placeholders.
        if (intThisPage > 1)
        {
            if (InorOut != 1)//判定首页与末页连接是否需要 0为需要 1为不需要
            {
                strPage = strPage + "<li><a href=\"" + strUrl + "1.aspx\" title='第一页'><font face=Webdings>9</font></a></li>";
                strPage = strPage + "<li><a href=\"" + strUrl + Convert.ToString(intThisPage - 1) + ".aspx\" title='上一页'><font face=Webdings>7</font></a></li>";
            }
        }
        else
        {
            // On page 1, greyed and unlinked glyphs stand in for first and previous, whatever
            // InorOut is.
            strPage += "<li><font color='#838e8e' face=Webdings>9</font></li>";
            strPage += "<li><font color='#838e8e' face=Webdings>7</font></li>";
        }
        // Window traced for 30 pages: page 27 (above 30 − 5) shows 21 to 30, and page 3 (at most
        // 5) shows 1 to 10. Page 12 shows 7 to 17, which is eleven numbers because both sides get
        // the full half width.
        if (intPageCount > intPagebarCounts)
        {
            //小于总页数的情况
            if (intThisPage > (intPageCount - intHalfPage))
            {
                //大于结束页的情况
                intBeginpage = intPageCount - intPagebarCounts + 1;
                intEndpage = intPageCount;
            }
            else if (intThisPage <= (intPagebarCounts - intHalfPage))
            {
                //小于结束页时的情况
                intBeginpage = 1;
                intEndpage = intPagebarCounts;
            }
            else
            {
                //正常情况下
                intBeginpage = intThisPage - intHalfPage;
                intEndpage = intThisPage + intHalfPage;
            }
        }
        else
        {
            //大于总页数
            intBeginpage = 1;
            // With ten pages or fewer, every page number is listed.
            intEndpage = intPageCount;
        }
        // No numbered links are written when the record count is zero, though the summary and
        // arrow items still are.
        if (intCount > 0)
        {
            for (int i = intBeginpage; i <= intEndpage; i++)
            {
                if (i == intThisPage)
                {
                    strPage = strPage + "<li class='currentpage'>" + i.ToString() + "</li>";
                }
                else
                {
                    // Each other page links to strUrl + number + ".aspx"; for example, strUrl
                    // "list_" and page 4 give "list_4.aspx".
                    strPage = strPage + "<li><a href=\"" + strUrl + i.ToString() + ".aspx\" title=\"第" + i.ToString() + "页\">" + i.ToString() + "</a></li>";
                }
            }
        }
        // Next and last mirror the first and previous logic: they are links before the last page
        // and greyed items on it.
        if (intThisPage < intPageCount)
        {
            if (InorOut != 1)//判定首页与末页连接是否需要 0为需要 1为不需要
            {
                strPage = strPage + "<li><a href=\"" + strUrl + Convert.ToString(intThisPage + 1) + ".aspx\"  title='下一页'><font face=Webdings>8</font></a></li>";
                strPage = strPage + "<li><a href=\"" + strUrl + intPageCount.ToString() + ".aspx\" title='最后一页'><font face=Webdings>:</font></a></li>";
            }
        }
        else
        {
            strPage += "<li><font color='#838e8e' face=Webdings>8</font></li>";
            strPage += "<li><font color='#838e8e' face=Webdings>:</font></li>";
        }
        strPage += "</ul>";
        strPage += "</div>";
        return strPage;
    }
    #endregion

    #region 判断日期是否合法
    /// <summary>
    /// 判断日期是否合法
    /// =======================================
    /// 年	月	日	时	分	秒	毫秒
    /// 4位	2位	2位	2位	2位	2位	3位
    /// * 	* 	* 	可有可无	可有可无	可有可无	可有可无
    /// =======================================
    /// 日期合法
    /// 最小的时间代表值: 1000-01-01 00:00:00.000   (注意!!! 其中"0000-01-01 00:00:00.000" 是不恰当的语义)
    /// 最大的时间代表值: 2999-12-31 23:59:59.999
    /// </summary>
    public static bool IsDateTime(string strValue)
    {
        // Null returns false before the pattern is built.
        if (strValue == null)
        {
            return false;
        }
        // Accepts a year from 1000 to 2999, optionally followed by month 1-12, then day 1-31, then
        // " HH:mm:ss" with an optional ".fff". Each later part needs the earlier ones, and the
        // date parts are separated by '-' or '/'.
        const string patternFormat = @"^[1-2]{1}[0-9]{3}((-|\/){1}(([0]?[1-9]{1})|(1[0-2]{1}))((-|\/){1}((([0]?[1-9]{1})|([1-2]{1}[0-9]{1})|(3[0-1]{1})))( (([0-1]{1}[0-9]{1})|2[0-3]{1}):([0-5]{1}[0-9]{1}):([0-5]{1}[0-9]{1})(\.[0-9]{3})?)?)?)?$";
        Regex objRegex = new System.Text.RegularExpressions.Regex(patternFormat);
        if (objRegex.IsMatch(strValue))
        {
            int nDataFirst = -1;
            int nDataLast = -1;
            int nTime = -1;

            // The positions of the two date separators and of the first ':' drive the substring
            // cuts. Whichever of '-' or '/' is found first decides which one is searched for.
            if (-1 != (nDataFirst = strValue.IndexOf("-")))
            {
                nDataLast = strValue.IndexOf("-", nDataFirst + 1);
                nTime = strValue.IndexOf(":");
            }
            else
            {
                nDataFirst = strValue.IndexOf("/");
                nDataLast = strValue.IndexOf("/", nDataFirst + 1);
                nTime = strValue.IndexOf(":");
            }

            // A year alone, or a year and month, has no second separator and is accepted without
            // any day check.
            if (-1 == nDataLast)
            {
                return true;
            }

            if (-1 == nTime)
            {
                // Without a time, nTime is set three past the end so that the day-length formula
                // below takes the rest of the string.
                nTime = strValue.Length + 3;
            }

            int nYearValue = Convert.ToInt32(strValue.Substring(0, nDataFirst));
            int nMonthValue = Convert.ToInt32(strValue.Substring(nDataFirst + 1, nDataLast - nDataFirst - 1));
            // The ':' sits three characters after the day's end (a space plus two hour digits),
            // hence the minus 4. "2020-02-29 10:00:00" has nDataLast 7 and nTime 13, giving length
            // 2 ("29"). "2021-4-31" has length 9 and nTime 12, and also yields length 2.
            int nDayValue = Convert.ToInt32(strValue.Substring(nDataLast + 1, nTime - nDataLast - 4));

            // Months 1, 3, 5 and 7 (odd below 8) and 8, 10 and 12 (even from 8) allow 31 days.
            // Other months except February allow 30, so "2021-4-31" returns false.
            if ((nMonthValue < 8) && (1 == nMonthValue % 2) || (nMonthValue >= 8) && (0 == nMonthValue % 2))
            {
                if (nDayValue < 32)
                {
                    return true;
                }
            }
            else if (2 != nMonthValue)
            {
                if (nDayValue < 31)
                {
                    return true;
                }
            }
            else
            {
                // Leap rule: divisible by 400, or by 4 but not by 100. So "2000-2-29" passes while
                // "1900-2-29" fails.
                if (0 == nYearValue % 400 || 0 == nYearValue % 4 && 0 < nYearValue % 100)
                {
                    if (nDayValue < 30)
                    {
                        return true;
                    }
                }
                else
                {
                    if (nDayValue < 29)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// 错误显示
    /// </summary>
    /// <param name="msg">提示内容</param>
    public static string ErrMsg(string msg)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<table cellpadding=2 cellspacing=2 border=0 width=100% class='tableBorder' align=center>");
        sb.Append("<tr align='center' class='back_southidc'><td height='20'><strong>错误信息</strong></td></tr>");
        sb.Append("<tr class='fl3'><td height='100' valign='top'><b>产生错误的可能原因：</b><br>" + msg + "</td></tr>");
        // The back link uses browser history, so the caller supplies no return URL.
        sb.Append("<tr class='fl3' align='center'><td><a href='javascript:history.go(-1)'>&lt;&lt; 返回上一页</a></td></tr>");
        sb.Append("</table>");
        return sb.ToString();
    }

    /// <summary>
    /// 成功显示
    /// </summary>
    /// <param name="msg">提示内容</param>
    /// <param name="url">返回URL</param>
    /// <returns></returns>
    public static string SuccMsg(string msg, string url)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<table cellpadding=2 cellspacing=2 border=0 width=100% class='tableBorder' align=center>");
        sb.Append("<tr align='center' class='back_southidc'><td height='20'><strong>成功提示</strong></td></tr>");
        sb.Append("<tr class='fl3'><td height='100' valign='top'><br>" + msg + "</td></tr>");
        // url goes straight into the return link's href. Otherwise SuccMsg follows ErrMsg's table
        // layout without the cause heading.
        sb.Append("<tr class='fl3' align='center'><td><a href='" + url + "'> 返 回 </a></td></tr>");
        sb.Append("</table>");
        return sb.ToString();
    }

    #region 静态页-读模版
    /// <summary>
    /// 读模版
    /// </summary>
    public static string ReadTemplate(string url)
    {
        StringBuilder sb = new StringBuilder();
        try
        {
            // The virtual path is resolved with Server.MapPath against the current request, and
            // the file is read as GB2312.
            using (StreamReader sr = new StreamReader(HttpContext.Current.Server.MapPath(url), Encoding.GetEncoding("gb2312")))
            {
                string strLine = "";
                // ReadLine drops line breaks and the lines are appended directly, so the template
                // comes back as a single line with adjacent lines joined end to end.
                while ((strLine = sr.ReadLine()) != null)
                {
                    sb.Append(strLine);
                }
                sr.Close();
            }
        }
        catch
        {
            // A bare throw keeps the original exception and its stack trace.
            throw;
        }
        return sb.ToString();
    }
    #endregion

    #region 静态页-生成HTML
    /// <summary>
    /// 生成HTML
    /// </summary>
    public static void MakeHTMLPage(string fileUrl, string strhtml)
    {
        try
        {
            // The folder ../Html/yyyyMMdd for today's date is created relative to the current
            // request. fileUrl is mapped separately, so this folder only matters when fileUrl
            // points into it.
            string strpath = HttpContext.Current.Server.MapPath("../Html/" + DateTime.Now.ToString("yyyyMMdd"));
            if (!Directory.Exists(strpath))
            {
                Directory.CreateDirectory(strpath);
            }

            FileInfo HTMLFile = new FileInfo(HttpContext.Current.Server.MapPath(fileUrl));
            // FileInfo.Create replaces any existing file. The text is written with
            // Encoding.Default, plus a trailing line break from WriteLine.
            using (FileStream hFile = HTMLFile.Create())
            {
                StreamWriter fWrite = new StreamWriter(hFile, Encoding.Default);
                fWrite.WriteLine(strhtml);
                fWrite.Flush();
                fWrite.Close();
            }
        }
        catch (Exception ex)
        {
            // Any failure surfaces as a plain Exception carrying only the original message, so
            // callers cannot catch the specific I/O exception type.
            throw new Exception(ex.Message);
        }
    }
    #endregion

    #region 静态页-删除HTML
    /// <summary>
    /// 删除HTML
    /// </summary>
    public static void DelHTMLPage(string fileUrl)
    {
        try
        {
            // Every exception is swallowed, so the caller gets no sign of whether the file was
            // removed.
            if (File.Exists(HttpContext.Current.Server.MapPath(fileUrl)))
            {
                File.Delete(HttpContext.Current.Server.MapPath(fileUrl));
            }
        }
        catch { }

    }
    #endregion

    #region 判断是否为系统限制的IP
    /// <summary>
    /// 判断是否为系统限制的IP
    /// </summary>
    /// <param name="setIP"></param>
    /// <returns></returns>

    public static bool LockIP(string setIP)
    {
        // setIP is a '|'-separated list of four-part patterns, where '*' matches any single part.
        // The method returns false when the client matches an entry and true otherwise.
        string tintersip = HttpContext.Current.Request.UserHostAddress;
        bool lockip = true;
        string[] tip1 = null;
        string[] tip2 = null;
        string[] tip3 = null;
        string strip = null;

        strip = setIP;
        tip1 = strip.Split("|".ToCharArray());
        tip2 = tintersip.Split(".".ToCharArray());
        // A client address without exactly four dot-separated parts, such as an IPv6 address,
        // returns false and skips the loop.
        if (tip2.Length != 4)
        {
            lockip = false;
        }
        for (int i = 0; i <= tip1.Length - 1 && tip2.Length == 4; i++)
        {
            strip = tip1[i].ToString().Trim();
            tip3 = strip.Split(".".ToCharArray());
            if (tip3.Length != 4)
            {
                continue;//不足四段的条目不算匹配
            }
            // Each four-part entry starts as a match, and any differing non-wildcard part marks it
            // as unmatched. Parts compare as trimmed text, so "010" does not equal "10".
            lockip = false;
            if (tip2[0].Trim() != tip3[0].Trim() && tip3[0].Trim() != "*")
            {
                lockip = true;
            }

            if (tip2[1].Trim() != tip3[1].Trim() && tip3[1].Trim() != "*")
            {
                lockip = true;
            }

            if (tip2[2].Trim() != tip3[2].Trim() && tip3[2].Trim() != "*")
            {
                lockip = true;
            }

            if (tip2[3].Trim() != tip3[3].Trim() && tip3[3].Trim() != "*")
            {
                lockip = true;
            }

            if (lockip == false)
            {
                break;
            }

        }

        return lockip;
    }
    #endregion


    /// <summary>
    /// 弹出提示框或者进行跳转
    /// </summary>
    public class Alart
    {
        /// <summary>
        /// 弹出提示框或者进行跳转(caches.Response.Write无效！)
        /// 参数说明：
        /// content:HttpContext可以直接使用 this
        /// state:功能枚举
        /// url:可传入一个相对或绝对url或者指定空值
        /// </summary>
        public static void ShowAlart(System.Web.HttpContext context, string Msg, AlartState Astate, string ToUrl)
        {
            // Writes a script block straight into the response: an alert showing Msg, followed by
            // an action chosen by Astate.
            StringBuilder sb = new StringBuilder();
            // 消息
            sb.AppendFormat("<script language='javascript'>alert('{0}');", Msg);
            // ToUrl is only used by the two redirect states. Back, CloseWindow, Nothing and any
            // undefined value ignore it.
            switch (Astate)
            {
                // 回退
                case AlartState.Back:
                    sb.Append("history.go(-1);");
                    break;
                // 关闭
                case AlartState.CloseWindow:
                    sb.Append("top.window.close();");
                    break;
                // 父窗口转向某URL
                case AlartState.OpenInParentWindow:
                    sb.AppendFormat("top.location = '{0}';", ToUrl);
                    break;
                // 在当前窗口中打开某URL
                case AlartState.OpenInThisWindow:
                    sb.AppendFormat("window.location = '{0}';", ToUrl);
                    break;
                // 什么都不做
                default:
                    break;
            }
            // 输出
            sb.Append("</script>");
            context.Response.Write(sb.ToString());
        }

        public enum AlartState
        {
            OpenInParentWindow = 0,
            OpenInThisWindow = 1,
            Back = 2,
            CloseWindow = 3,
            Nothing = 4,
            /// <summary>
            /// Right, Error, error and Blue are aliases of OpenInThisWindow (1), so passing any of
            /// them redirects the current window to ToUrl.
            /// </summary>
            Right = OpenInThisWindow,
            Error = OpenInThisWindow,
            error = OpenInThisWindow,
            Blue = OpenInThisWindow
        }
    }
    #region 获取地方IP地址,IP
    /// <summary>
    /// 获取地方IP地址,IP
    /// </summary>
    public static class GetGuestInfo
    {
        /// <summary>
        /// 根据远程客户端的UserAgent获取其系统信息
        /// </summary>
        /// <returns>操作系统名称</returns>
        public static string GetOSNameByUserAgent()
        {
            // The tests run top to bottom with case-sensitive Contains, and the first hit wins, so
            // "NT 5.2" and "NT 5.1" must come before the looser "NT 5". A user agent matching
            // nothing keeps the unknown label.
            string osName = "未知";
            // A missing user agent is replaced by a placeholder that matches none of the tests.
            string UserAgent = HttpContext.Current.Request.UserAgent == null ? "无" : HttpContext.Current.Request.UserAgent;
            if (UserAgent.Contains("NT 6.0"))
            {
                osName = "Windows Vista/Server 2008";
            }
            else if (UserAgent.Contains("NT 5.2"))
            {
                osName = "Windows Server 2003";
            }
            else if (UserAgent.Contains("NT 5.1"))
            {
                osName = "Windows XP";
            }
            else if (UserAgent.Contains("NT 5"))
            {
                osName = "Windows 2000";
            }
            else if (UserAgent.Contains("NT 4"))
            {
                osName = "Windows NT4";
            }
            else if (UserAgent.Contains("Me"))
            {
                osName = "Windows Me";
            }
            else if (UserAgent.Contains("98"))
            {
                osName = "Windows 98";
            }
            else if (UserAgent.Contains("95"))
            {
                osName = "Windows 95";
            }
            else if (UserAgent.Contains("Mac"))
            {
                osName = "Mac";
            }
            else if (UserAgent.Contains("Unix"))
            {
                osName = "UNIX";
            }
            else if (UserAgent.Contains("Linux"))
            {
                osName = "Linux";
            }
            else if (UserAgent.Contains("SunOS"))
            {
                osName = "SunOS";
            }

            return osName;
        }

        #region 获取用户IP
        /// <summary>
        /// 获取用户IP
        /// </summary>
        /// <returns></returns>
        public static string GetUserIP()
        {
            string UserIP;
            // Without a Via header, the connection's address is used. When one is present,
            // X-Forwarded-For is returned as sent, which may be null or a comma-separated chain of
            // addresses.
            if (HttpContext.Current.Request.ServerVariables["HTTP_VIA"] == null)
            {
                UserIP = HttpContext.Current.Request.UserHostAddress;
            }
            else
            {
                UserIP = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            }

            return UserIP;

        }
        #endregion

        /// <summary>
        /// 获取用户MAC地址
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public static string GetCustomerMac(string IP)
        {
            string result = "";

            IPAddress address;
            // Only text that parses as an IP address reaches the command line, and its normalized
            // ToString form is what gets passed.
            if (!IPAddress.TryParse(IP, out address))
            {
                return "";
            }

            // Runs the Windows nbtstat tool against the address, and the request waits until it
            // exits. Output is read to the end before WaitForExit, so a full redirected pipe
            // cannot stall the child.
            ProcessStartInfo pStartInfo = new ProcessStartInfo();
            Process p = null;

            pStartInfo.FileName = "nbtstat";
            // 设置程序名
            pStartInfo.RedirectStandardInput = false;
            //重定向输出
            pStartInfo.RedirectStandardOutput = true;
            //设置nbtstat的执行参数
            pStartInfo.Arguments = "-A " + address.ToString();
            //是否使用系统外壳程序启动进程
            pStartInfo.UseShellExecute = false;
            //将配置传递给进程对象
            p = Process.Start(pStartInfo);
            //从输出流取得命令执行结果
            result = p.StandardOutput.ReadToEnd();
            //等待程序执行完退出进程
            p.WaitForExit();
            p.Dispose();




            #region 删除换行符和制表符
            // Flattening the output to one line lets the pattern span what were separate lines.
            result = result.Replace("\r", "").Replace("\n", "").Replace("\t", "");
            #endregion

            #region 设置正则的校验表达式
            //结果1:00-16-ce-05-8b-b
            Regex RegexStr = new System.Text.RegularExpressions.Regex("Mac[ ]{0,}Address[ ]{0,}=[ ]{0,}(?<key>((.)*?)) __MAC", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // The appended marker ends the match: the lazy key group takes the text after "MAC
            // Address =" up to a space right before the marker, that is, to the end of the
            // flattened output.
            Match m = RegexStr.Match(result + "__MAC");
            if (m.Success)
            {
                return m.Groups["key"].Value;
            }
            //结果2:Host not found 
            RegexStr = new System.Text.RegularExpressions.Regex("Host not found", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Output reporting "Host not found" gives a fixed message; any other unmatched output
            // returns an empty string.
            m = RegexStr.Match(result);
            if (m.Success)
            {
                return "Host not found!";
            }
            #endregion

            return "";
        }
    }
    #endregion


    #region 获取文件的信息
    /// <summary>
    /// 获取文件信息
    /// </summary>
    public static class GetFileInfomation
    {
        /// <summary>
        /// Binds the ANSI SHGetFileInfo from shell32. The struct passed by reference must match the
        /// native layout, and cbFileInfo receives its marshaled size.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Ansi)]
        public static extern int GetFileInfo(
          String pszPath,//indicates the file path
          int dwFileAttributes,//Represents the file attribute
          ref FileInfomation psfi,//pointer to a SHFILEINFO
          int cbFileInfo,//size of the structure pointed to by the psfi parameter
          int uFlags//flags that is combimation from GetFileInfoFlags
          );



        /// <summary>
        /// Win32 file attribute bits; GetTypeName uses only FILE_ATTRIBUTE_NORMAL.
        /// </summary>
        public enum FileAttributeFlags : int
        {
            FILE_ATTRIBUTE_READONLY = 0x00000001,
            FILE_ATTRIBUTE_HIDDEN = 0x00000002,
            FILE_ATTRIBUTE_SYSTEM = 0x00000004,
            FILE_ATTRIBUTE_DIRECTORY = 0x00000010,
            FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
            FILE_ATTRIBUTE_DEVICE = 0x00000040,
            FILE_ATTRIBUTE_NORMAL = 0x00000080,
            FILE_ATTRIBUTE_TEMPORARY = 0x00000100,
            FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,
            FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,
            FILE_ATTRIBUTE_COMPRESSED = 0x00000800,
            FILE_ATTRIBUTE_OFFLINE = 0x00001000,
            FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
            FILE_ATTRIBUTE_ENCRYPTED = 0x00004000
        }

        /// <summary>
        /// Flag bits combined into uFlags. SHGFI_LARGEICON is 0, so it is the default whenever
        /// SHGFI_SMALLICON is not set; GetTypeName passes only SHGFI_TYPENAME.
        /// </summary>
        public enum GetFileInfoFlags : int
        {
            SHGFI_ICON = 0x000000100,     // get icon
            SHGFI_DISPLAYNAME = 0x000000200,     // get display name
            SHGFI_TYPENAME = 0x000000400,     // get type name
            SHGFI_ATTRIBUTES = 0x000000800,     // get attributes
            SHGFI_ICONLOCATION = 0x000001000,     // get icon location
            SHGFI_EXETYPE = 0x000002000,     // return exe type
            SHGFI_SYSICONINDEX = 0x000004000,     // get system icon index
            SHGFI_LINKOVERLAY = 0x000008000,     // put a link overlay on icon
            SHGFI_SELECTED = 0x000010000,     // show icon in selected state
            SHGFI_ATTR_SPECIFIED = 0x000020000,     // get only specified attributes
            SHGFI_LARGEICON = 0x000000000,     // get large icon
            SHGFI_SMALLICON = 0x000000001,     // get small icon
            SHGFI_OPENICON = 0x000000002,     // get open icon
            SHGFI_SHELLICONSIZE = 0x000000004,     // get shell size icon
            SHGFI_PIDL = 0x000000008,     // pszPath is a pidl
            SHGFI_USEFILEATTRIBUTES = 0x000000010,     // use passed dwFileAttribute
            SHGFI_ADDOVERLAYS = 0x000000020,     // apply the appropriate overlays
            SHGFI_OVERLAYINDEX = 0x000000040      // Get the index of the overlay
        }
        /// <summary>
        /// Sequential ANSI layout with fixed 260- and 80-character buffers for the display and type
        /// names. Reordering or resizing the fields would misalign the marshaled data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct FileInfomation
        {
            public IntPtr hIcon;               //该文件对应的图标
            public int iIcon;              //该文件相应的图标在系统图片列表中的索引
            public int dwAttributes;       //该文件的属性值
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;   //该文件的路径
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;      //输出的文件类型名称
        };

        /// <summary>
        /// Requests only the type name and returns the struct's szTypeName after the call.
        /// </summary>
        public static String GetTypeName(String fileName)
        {
            FileInfomation strFileInfo = new FileInfomation();
            GetFileInfo(fileName, (int)FileAttributeFlags.FILE_ATTRIBUTE_NORMAL, ref strFileInfo, Marshal.SizeOf(strFileInfo), (int)GetFileInfoFlags.SHGFI_TYPENAME);
            return strFileInfo.szTypeName;

        }
    }
    #endregion
}
