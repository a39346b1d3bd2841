/*
 * Exception for an unrecognized file schema; only the int constructor formats the message from the
 * number and sets FileSchema, which the other constructors leave at zero.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ClpCore.Exceptions
{
    public class BadSchemaException : Exception
    {
        public BadSchemaException(int schema)
            : base(String.Format("File has unknown schema: {0}", schema))
        {
            FileSchema = schema;
        }

        public BadSchemaException(string message)
            : base(message) { }

        public BadSchemaException(string message, Exception inner)
            : base(message, inner) { }

        public int FileSchema { get; private set; }
    }
}
