namespace com.evrivo.lib.modals.GenericModals;

// The wait that InfoModal, BooleanResultModal and TaskModal (and ErrorModal through InfoModal) share:
// shows the dialog, waits for its answer or for the time given, hides it and returns the answer.
internal class ModalResult
{
    private TaskCompletionSource<bool>? _answer;

    public void Answer(bool value)
    {
        _answer?.TrySetResult(value);
    }

    public async Task<bool> Await(Action<bool> setShown, bool show, long timeoutTicks,
        Func<CancellationToken, Task>? workLoad = null)
    {
        // Each wait replaces _answer, so Answer only reaches the latest wait; an older pending
        // wait can then end only by its timeout.
        var answer = _answer = new TaskCompletionSource<bool>();
        using var timeout = new CancellationTokenSource(TimeSpan.FromTicks(timeoutTicks));
        // TrySetResult everywhere: whichever of the timeout, Answer and the work ends first gives
        // the result, and the others are ignored.
        using var onTimeout = timeout.Token.Register(() => answer.TrySetResult(false));
        setShown(show);
        if (workLoad != null)
        {
            // Not awaited; the work reports through answer instead: true when it finishes, false
            // when it throws or is cancelled.
            _ = Run(workLoad, timeout.Token);
        }
        var result = await answer.Task;
        setShown(false);
        return result;

        async Task Run(Func<CancellationToken, Task> work, CancellationToken token)
        {
            try
            {
                await work(token);
                answer.TrySetResult(true);
            }
            catch
            {
                answer.TrySetResult(false);
            }
        }
    }
}
