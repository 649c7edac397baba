/*
 * Runs scripts for the page through a single NilScriptRunner, which logs back through the bridge's
 * Log callback. Calls addressed to another group, or naming an unknown method, get no response
 * from this group.
 */
using System;
using System.Threading.Tasks;

using Shared.Compilation;
using RalneRa.Services;

namespace RalneRa.WebNativeBridge.MethodGroups
{
    public class CompilationMethods : MethodGroup
    {
        NilScriptRunner scriptRunner;
        public CompilationMethods(Action<string> LogBridgeCall)
        {
            scriptRunner = new NilScriptRunner(LogBridgeCall);
        }

        public async Task<string> RunScriptFile(string script)
        {
            // There is no await here, so evaluation runs synchronously before the task completes.
            return scriptRunner.EvaluateScriptFile(script);
        }

        public async Task<string> RunAllScriptFiles()
        {
            var scriptPreparator = new ScriptPreparator();
            // Scripts are collected from the last opened project's directory on every call;
            // nothing is cached.
            var scripts = scriptPreparator.GetAllScriptsOfProject(FilesAndDirs.LastProjectDirPath);
            return scriptRunner.EvaluateMultipleScriptFiles(scripts);
        }

        public override async Task HandleMethodCallRequest(CallCommand callCommand, Action<CallCommand, object> respondMethod)
        {
            if (callCommand.MethodGroupName != this.GetType().Name)
                return;

            switch (callCommand.MethodName)
            {
                case "RunScriptFile":
                    // A missing script parameter throws KeyNotFoundException, which Bridge turns
                    // into an error response.
                    respondMethod(callCommand, await RunScriptFile(callCommand.Parameters["script"]));
                    break;

                case "RunAllScriptFiles":
                    respondMethod(callCommand, await RunAllScriptFiles());
                    break;
            }
        }
    }
}
