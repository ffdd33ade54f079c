using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Obrotro.Cds.Isac
{
    public partial class StackControlCallback
    {
        /// <summary>Hands a string list to the native stack as null-terminated UTF-8 strings in one block it frees.</summary>
        private static void MarshalStringArray(string[] strings, ref int size, ref int count, ref IntPtr block)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(strings == null ? "" : string.Concat(Array.ConvertAll(strings, s => s + "\0")));
            size = bytes.Length;
            count = strings?.Length ?? 0;
            block = size == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(size);
            if (size > 0)
            {
                Marshal.Copy(bytes, 0, block, size);
            }
        }
    }
}
