/*
 * Base type for bridge handlers; Bridge passes every parsed call to each registered group.
 */
using System;
using System.Threading.Tasks;

namespace RalneRa.WebNativeBridge.MethodGroups
{
    public abstract class MethodGroup
    {
        protected Action<Object> LogBridgeCall;

        public abstract Task HandleMethodCallRequest(CallCommand callCommand, Action<CallCommand, Object> respondMethod);
    }
}
