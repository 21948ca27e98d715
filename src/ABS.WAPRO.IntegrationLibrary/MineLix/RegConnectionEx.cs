/*
 * Exception that RegConnection throws when opening a registry key or saving a value fails.
 */
using System;

namespace MineLix
{
    public class RegConnectionEx:Exception
    {
        public RegConnectionEx()
            : base()
        { }

        public RegConnectionEx(String message)
            : base(message)
        { }

        public RegConnectionEx(string message, Exception ex)
            : base(message, ex)
        { }

    }
}
