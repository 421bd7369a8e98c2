/*
 * Yes/no dialog whose AwaitResult shows it and waits through a ModalResult for an answer or the
 * timeout, then hides it and returns that answer.
 */
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals.GenericModals;

public partial class BooleanResultModal
{
    private readonly ModalResult _result = new();

    [Parameter]
    public bool IsShown { get; set; } = false;

    public bool BoundIsShown
    {
        // The setter only raises IsShownChanged; IsShown changes when the parent passes the new
        // value back.
        get => IsShown; set
        {
            IsShownChanged.InvokeAsync(value);
        }
    }

    [Parameter]
    public EventCallback<bool> IsShownChanged { get; set; }

    [Parameter]
    public string? Title { get; set; }

    [Parameter]
    public string? Message { get; set; }

    [Parameter]
    public string TrueBtnText { get; set; } = "Oui";

    [Parameter]
    public string FalseBtnText { get; set; } = "Non";

    public async Task<bool> AwaitResult(bool show, long timeoutTicks)
    {
        return await _result.Await(value => BoundIsShown = value, show, timeoutTicks);
    }

    protected override void OnParametersSet()
    {
        // When the dialog is hidden while a wait is pending, for example by Clear, the waiting
        // call gets false.
        if (!IsShown)
        {
            _result.Answer(false);
        }
    }
}
