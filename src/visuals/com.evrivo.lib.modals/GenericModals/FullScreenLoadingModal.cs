/*
 * Full-screen spinner that wraps a BaseModal and passes the IsShown binding through to it.
 */
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals.GenericModals;

public partial class FullScreenLoadingModal
{
    private BaseModal _baseModal = null!;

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

    /// <summary>
    /// Redraws this component first, then gives way briefly, then redraws the inner BaseModal and
    /// its container.
    /// </summary>
    public async Task Update()
    {
        StateHasChanged();
        await Task.Delay(1);
        await _baseModal.Update();
    }
    
    [Parameter]
    public string Class { get; set; } = "fa fa-spinner fa-pulse full-screen-font";
}
