// Stand-in for Microsoft's Visual Basic runtime (Microsoft.VisualBasic.dll), which Mono on Debian
// does not ship. It holds only the members that the program calls, and is built in only where the
// real runtime is missing (see src/WindowsApplication1.csproj).
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public enum MsgBoxStyle
    {
        OkOnly = 0,
        YesNo = 4
    }

    public enum MsgBoxResult
    {
        Ok = 1,
        Yes = 6,
        No = 7
    }

    public enum CompareMethod
    {
        Binary = 0,
        Text = 1
    }

    public static class Interaction
    {
        public static MsgBoxResult MsgBox(object Prompt, MsgBoxStyle Buttons = MsgBoxStyle.OkOnly, object Title = null)
        {
            string caption = Title == null ? Application.ProductName : Convert.ToString(Title);
            return (MsgBoxResult)MessageBox.Show(Convert.ToString(Prompt), caption, (MessageBoxButtons)Buttons);
        }
    }

    public static class Information
    {
        public static int UBound(Array Array, int Rank = 1)
        {
            return Array.GetUpperBound(Rank - 1);
        }
    }

    public static class Conversion
    {
        public static double Int(double Number)
        {
            return Math.Floor(Number);
        }
    }

    public static class Strings
    {
        public static string Left(string str, int Length)
        {
            str = str ?? "";
            return Length >= str.Length ? str : str.Substring(0, Length);
        }

        public static string Right(string str, int Length)
        {
            str = str ?? "";
            return Length >= str.Length ? str : str.Substring(str.Length - Length);
        }

        public static string Trim(string str)
        {
            return (str ?? "").Trim(' ');
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DesignerGeneratedAttribute : Attribute
    {
    }

    public static class Conversions
    {
        public static string ToString(object Value)
        {
            return Value == null ? null : Convert.ToString(Value, CultureInfo.CurrentCulture);
        }
    }

    public static class Operators
    {
        /// <summary>
        /// With TextCompare set, this only ignores case; Visual Basic's own text comparison also
        /// ignores width and kana type, so full-width and half-width letters stay unequal here.
        /// </summary>
        public static int CompareString(string Left, string Right, bool TextCompare)
        {
            var comparison = TextCompare ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal;
            return Math.Sign(string.Compare(Left ?? "", Right ?? "", comparison));
        }
    }

    public static class LikeOperator
    {
        // VB Like: ? one character, * any run, # one digit, [list] and [!list] one character in or not in the list.
        public static bool LikeString(string Source, string Pattern, CompareMethod CompareOption)
        {
            var regex = new StringBuilder("^");
            for (int i = 0; i < (Pattern ?? "").Length; i++)
            {
                char c = Pattern[i];
                int close = c == '[' ? Pattern.IndexOf(']', i + 1) : -1;
                if (c == '?')
                    regex.Append('.');
                else if (c == '*')
                    regex.Append(".*");
                else if (c == '#')
                    regex.Append("[0-9]");
                else if (close > i)
                {
                    string list = Pattern.Substring(i + 1, close - i - 1);
                    bool negate = list.StartsWith("!");
                    regex.Append(negate ? "[^" : "[").Append(Regex.Escape(negate ? list.Substring(1) : list)).Append(']');
                    i = close;
                }
                else
                    regex.Append(Regex.Escape(c.ToString()));
            }

            // CompareMethod.Text likewise only ignores case here, where Visual Basic's Like also
            // ignores width and kana type.
            var options = RegexOptions.Singleline | (CompareOption == CompareMethod.Text ? RegexOptions.IgnoreCase : RegexOptions.None);
            return Regex.IsMatch(Source ?? "", regex.Append('$').ToString(), options);
        }
    }
}

namespace Microsoft.VisualBasic.Devices
{
    public class Computer
    {
        public MyServices.FileSystemProxy FileSystem { get; } = new MyServices.FileSystemProxy();
    }
}

namespace Microsoft.VisualBasic.MyServices
{
    public class FileSystemProxy
    {
        public void WriteAllText(string file, string text, bool append, Encoding encoding)
        {
            using (var writer = new StreamWriter(file, append, encoding))
                writer.Write(text);
        }
    }
}
