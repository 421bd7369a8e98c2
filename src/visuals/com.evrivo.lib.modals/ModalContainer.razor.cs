/*
 * Registers the container with the injected modal service when it starts and keeps the list of
 * open modals that decides stacking. A click outside a modal closes it only if that modal allows
 * it.
 */
using com.evrivo.lib.modals.Abstractions.Interfaces;
using com.evrivo.lib.modals.GenericModals;
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals;

public partial class ModalContainer
{
    public int Position { get; set; } = 0;
    
    [Inject]
    private IModalService _modalService { get; set; } = null!;
    
    protected override void OnInitialized()
    {
        // From here on, every call to ModalService and every BaseModal reaches this instance.
        _modalService.Container = this;
        base.OnInitialized();
    }
    
    /// <summary>
    /// Clears the modal's binding, so the parent receives false through IsShownChanged.
    /// </summary>
    private void OutsideClick(BaseModal modal)
    {
        if (modal.CloseOnClickOutside)
        {
            modal.BoundIsShown = false;
        }
    }

    public List<IBaseModal> Modals { get; set; } = new();

    /// <summary>
    /// The short delay gives the renderer a chance to process the queued redraw.
    /// </summary>
    public async Task Update()
    {
        base.StateHasChanged();
        await Task.Delay(1);
    }
}
