/*
 * Keeps a timeout passed to the constructor in a private field, and stores nothing else.
 */
using System;
using NiL.JS;

namespace Shared.Compilation
{
    public class ConfiguredNilModule
    {
        private TimeSpan timeout;

        public ConfiguredNilModule(TimeSpan timeout)
        {
            this.timeout = timeout;
        }
    }
}
