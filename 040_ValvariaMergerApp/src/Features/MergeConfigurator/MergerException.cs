/*
 * Exception for merge setup failures; MergeProjects catches it and shows its message in an error
 * dialog, while other exceptions pass through.
 */
using System;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    class MergerException:Exception
    {
        public MergerException():base()
        {

        }
        public MergerException(string message):base(message)
        {

        }

        public MergerException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
