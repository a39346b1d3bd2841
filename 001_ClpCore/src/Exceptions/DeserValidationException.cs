/*
 * Plain exception type with no extra state; each constructor passes its message and inner
 * exception straight to the matching Exception constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ClpCore.Exceptions
{
    public class DeserValidationException : Exception
    {
        public DeserValidationException()
        {
        }

        public DeserValidationException(string message) :
            base(message) { }

        public DeserValidationException(string message, Exception inner) :
            base(message, inner) { }
    }
}
