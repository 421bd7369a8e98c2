/*
 * Error dialog that reuses an inner InfoModal: ShowException writes the title and the exception
 * message onto it, then waits until it answers.
 */
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals.GenericModals;

public partial class ErrorModal
{
    private InfoModal _infoModal = null!;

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

    public async Task ShowException(Exception exception)
    {
        // These are set on the instance directly, not passed as parameters, and the wait lasts up
        // to 10 hours.
        _infoModal.Title = "Erreur";
        _infoModal.Message = exception.Message;
        await _infoModal.AwaitResult(true, TimeSpan.FromHours(10).Ticks);
    }
}
