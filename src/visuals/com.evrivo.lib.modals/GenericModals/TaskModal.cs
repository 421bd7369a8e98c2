/*
 * Loading dialog that runs WorkLoad while it is shown: AwaitResult passes it to ModalResult, which
 * returns true when it finishes, or false when it throws or the timeout passes.
 */
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals.GenericModals;

public partial class TaskModal
{
    private readonly ModalResult _result = new();

    [Parameter]
    public bool IsShown { get; set; } = false;

    public bool BoundIsShown
    {
        get => IsShown; set
        {
            IsShownChanged.InvokeAsync(value);
        }
    }

    [Parameter]
    public EventCallback<bool> IsShownChanged { get; set; }

    [Parameter]
    public string? Title { get; set; } = "Chargement";

    [Parameter]
    public string? Detail { get; set; }

    /// <summary>
    /// WorkLoad must be set before AwaitResult, and the token it receives is cancelled only by the
    /// timeout.
    /// </summary>
    public Func<CancellationToken, Task> WorkLoad { get; set; } = null!;

    public async Task<bool> AwaitResult(bool show, long timeoutTicks)
    {
        return await _result.Await(value => BoundIsShown = value, show, timeoutTicks, WorkLoad);
    }

    protected override void OnParametersSet()
    {
        if (!IsShown)
        {
            _result.Answer(false);
        }
    }
}
