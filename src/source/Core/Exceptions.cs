using System;

namespace Valtanix
{
    public static class Exceptions
    {
        public static void Throw(Exception exception)
        {
            throw exception;
        }
    }
}
