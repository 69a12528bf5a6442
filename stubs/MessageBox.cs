// Stand-in for the Windows Phone SDK's System.Windows.MessageBox: writes the caption and the text
// to standard output and reads the answer from standard input; a line "OK" (any case) answers OK,
// any other line or no input answers Cancel.
using System;

namespace System.Windows
{
    public enum MessageBoxButton
    {
        OKCancel
    }

    public enum MessageBoxResult
    {
        OK,
        Cancel
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption);
            Console.WriteLine(messageBoxText);
            if (string.Equals(Console.ReadLine(), "OK", StringComparison.OrdinalIgnoreCase))
            {
                return MessageBoxResult.OK;
            }
            return MessageBoxResult.Cancel;
        }
    }
}
