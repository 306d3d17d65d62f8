/*
 * Runs the Script text as PowerShell in a newly opened runspace, reports each exception and error
 * record through OnError, and then raises OnCompleted. ProtectedDo chooses DoSync, which blocks
 * the caller, or DoAsync, which returns at once and finishes inside a StateChanged handler. Stop
 * and StopAsync act on the pipeline field, which only DoSync assigns.
 */
using AutoGRAPHUserPanel.Settings;
using System;
using System.Management.Automation.Runspaces;

namespace AutoGRAPHUserPanel.UI;

//AGDOC <name>Действие PowerShell</name>
//AGDOC <description>Выполняет действие PowerShell</description>
public class ActionPowerShell : ActionBase
{
    /// <summary>
    /// Set by DoSync for its run, so a Stop call made while Invoke blocks can interrupt it.
    /// </summary>
    private Pipeline pipeline;

    public string Script { get; set; }
    public bool SynchronousExecution { get; set; }

    public override void Stop()
    {
        pipeline?.Stop();
    }

    public override void StopAsync()
    {
        pipeline?.StopAsync();
    }

    public override ActionSettingsBase CreateActionSettings()
    {
        return new PowerShellActionSettings { Script = Script, SynchronousExecution = SynchronousExecution };
    }

    protected override void ProtectedDo()
    {
        if (SynchronousExecution == false)
        {
            DoAsync();
        }
        else
        {
            DoSync();
        }
    }

    private void DoSync()
    {
        using Runspace runspace = RunspaceFactory.CreateRunspace();
        runspace.Open();
        using (pipeline = runspace.CreatePipeline())
        {
            pipeline.Commands.AddScript(Script);
            try
            {
                // An exception is reported but not rethrown, so the error-record check and
                // OnCompleted still run.
                pipeline.Invoke();
            }
            catch (Exception e)
            {
                OnError(new UserPanelActionErrorEventArgs(e.Message));
            }

            // Non-terminating errors don't throw and appear only in the pipeline's error stream.
            if (pipeline.HadErrors == true)
            {
                foreach (var errorObject in pipeline.Error.ReadToEnd())
                {
                    OnError(new UserPanelActionErrorEventArgs(errorObject.ToString()));
                }
            }

            OnCompleted();
        }
    }

    private void DoAsync()
    {
        // This is not in a using block because the runspace and pipeline must outlive this method.
        // The handler disposes them once a final state arrives.
        Runspace runspace = RunspaceFactory.CreateRunspace();
        runspace.Open();

        Pipeline pipeline = runspace.CreatePipeline();
        pipeline.Commands.AddScript(Script);
        pipeline.StateChanged += (_, e) =>
        {
            PipelineState state = e.PipelineStateInfo.State;
            switch (state)
            {
                //Обработать финальные статусы, обрабатывать ошибки
                case PipelineState.Failed:
                case PipelineState.Stopped:
                case PipelineState.Completed:
                case PipelineState.Disconnected:
                    // Reason holds the terminating exception, if there is one.
                    if (e.PipelineStateInfo.Reason != null)
                        OnError(new UserPanelActionErrorEventArgs(e.PipelineStateInfo.Reason.Message));
                    break;
            }
            // Intermediate states such as Running or Stopping skip cleanup.
            if (state == PipelineState.Failed
                || state == PipelineState.Stopped
                || state == PipelineState.Completed
                || state == PipelineState.Disconnected)
                try
                {
                    if (pipeline.HadErrors == true)
                    {
                        foreach (var errorObject in pipeline.Error.ReadToEnd())
                        {
                            OnError(new UserPanelActionErrorEventArgs(errorObject.ToString()));
                        }
                    }
                }
                finally
                {
                    // This sits in finally so OnCompleted and disposal happen even if reading the
                    // error stream throws.
                    OnCompleted();
                    pipeline.Dispose();
                    runspace.Dispose();
                }
        };
        // Returns immediately, and the handler above completes the run.
        pipeline.InvokeAsync();
    }
}
