/*
 * Holds one parsed bridge call: the target group and method names, the call id echoed back in the
 * response, and every query parameter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace RalneRa.WebNativeBridge
{
    [DebuggerDisplay("CallCommand: {MethodGroupName}.{MethodName}")]
    public class CallCommand
    {
        public string MethodGroupName { get; set; }
        public string MethodName { get; set; }
        public Guid CallId { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
    }
}
