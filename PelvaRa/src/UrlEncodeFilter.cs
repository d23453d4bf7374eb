/*
 * Maps each input byte on its own and keeps nothing between calls, so chunk boundaries do not
 * matter. For example "ab+/==\r\n" comes out as "ab-_".
 */
using System;
using MimeKit.IO.Filters;

namespace PelvaRa
{
    /// <summary>
    /// Turns base64 into base64url as the Gmail API wants it in Message.Raw: '+' becomes '-', '/'
    /// becomes '_', and padding and line breaks are dropped.
    /// </summary>
    public class UrlEncodeFilter : IMimeFilter
    {
        private byte[] output = new byte[8192];

        public byte[] Filter(byte[] input, int startIndex, int length, out int outputIndex, out int outputLength)
        {
            // Each input byte yields at most one output byte, so a buffer as long as the input is
            // enough.
            if (output.Length < length)
                Array.Resize(ref output, length);

            outputIndex = 0;
            outputLength = 0;
            for (int index = startIndex; index < startIndex + length; index++)
            {
                switch ((char)input[index])
                {
                    case '\r': case '\n': case '=': break;
                    case '+': output[outputLength++] = (byte)'-'; break;
                    case '/': output[outputLength++] = (byte)'_'; break;
                    default: output[outputLength++] = input[index]; break;
                }
            }
            // The same buffer is returned every time and overwritten by the next call, and
            // outputIndex is always 0.
            return output;
        }

        /// <summary>
        /// Flush can reuse Filter, and Reset can stay empty, because no bytes are ever held back.
        /// </summary>
        public byte[] Flush(byte[] input, int startIndex, int length, out int outputIndex, out int outputLength)
        {
            return Filter(input, startIndex, length, out outputIndex, out outputLength);
        }

        public void Reset()
        {
        }
    }
}
