/*
 * Small loading modal with a title and an optional detail line; it shows "Chargement" unless the
 * caller passes another title.
 */
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals.GenericModals;

public partial class LoadingModal
{
    [Parameter] 
    public bool IsShown { get; set; } = false;
    
    /// <summary>
    /// Setting this only notifies the parent, which must feed the value back through IsShown.
    /// </summary>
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
    
    [Parameter]
    public string Class { get; set; } = "small-modal";
}
