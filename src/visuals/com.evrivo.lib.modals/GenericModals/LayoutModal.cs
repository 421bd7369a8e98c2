/*
 * Modal with header, body and footer slots, each with its own CSS class. Visibility goes through
 * IsShown and IsShownChanged, and Update redraws this component before redrawing the wrapped
 * BaseModal and the container.
 */
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals.GenericModals;

public partial class LayoutModal
{
    private BaseModal _baseModal = null!;
    [Parameter]
    public bool CloseOnClickOutside { get; set; }

    [Parameter]
    public RenderFragment? Header { get; set; }

    [Parameter]
    public RenderFragment? Body { get; set; }

    [Parameter]
    public RenderFragment? Footer { get; set; }

    [Parameter]
    public string HeaderClass { get; set; } = "header-modal";

    [Parameter]
    public string BodyClass { get; set; } = "body-modal";

    [Parameter]
    public string FooterClass { get; set; } = "footer-modal";

    [Parameter]
    public string Class { get; set; } = "medium-modal";
    

    [Parameter]
    public bool IsShown { get; set; } = false;
    
    /// <summary>
    /// The setter only raises IsShownChanged; nothing here changes IsShown. The parent has to send
    /// the value back.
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

    /// <summary>
    /// The one-millisecond delay lets this redraw happen before the inner modal and the container
    /// redraw.
    /// </summary>
    public async Task Update()
    {
        StateHasChanged();
        await Task.Delay(1);
        await _baseModal.Update();
    }
}
