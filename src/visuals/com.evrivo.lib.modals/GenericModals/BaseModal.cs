/*
 * Keeps a modal's visibility in step with the shared container's Modals list. Showing adds the
 * modal once, hiding removes it, and its position in that list sets the stacking order. IsShown is
 * read from the container the first time and then cached in _isShown. SetParametersAsync notices a
 * change to IsShown before the base class applies it, then redraws both the modal and the
 * container. BoundIsShown only raises IsShownChanged, so the parent must pass the new value back
 * through IsShown.
 */
using System.Diagnostics.CodeAnalysis;
using com.evrivo.lib.modals.Abstractions.Interfaces;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.modals.GenericModals;

public partial class BaseModal : ComponentBase, IBaseModal
{
    public bool? _isShown;
    private IModalContainer? _modalContainer => _modalService.Container;
    
    [Parameter]
    public string Class { get; set; } = "medium-modal";

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Inject]
    private IModalService _modalService { get; set; } = null!;

    /// <summary>
    /// The list index gives the stacking order: the first shown modal gets 1000 and the second
    /// 1001. A modal missing from the list, or with no container, gets 999.
    /// </summary>
    public int ZIndex => 1000 + (_modalContainer?.Modals.IndexOf(this) ?? -1);

    [Parameter]
    public bool CloseOnClickOutside { get; set; } = true;

    public bool BoundIsShown
    {
        get => IsShown; set
        {
            IsShownChanged.InvokeAsync(value);
        }
    }

    [Parameter]
    public bool IsShown
    {
        // This runs once; after that the cached _isShown is returned, even if the list changes
        // elsewhere.
        get => _isShown ??= _modalContainer?.Modals.Contains(this) ?? false; set
        {
            if (_modalContainer != null)
            {
                // IsShown still holds the old value at this point, so a modal that is already
                // shown is not added a second time.
                if (value && !IsShown)
                {
                    _modalContainer.Modals.Add(this);
                }

                if (!value)
                {
                    _modalContainer.Modals.Remove(this);
                }
            }
            _isShown = value;
        }
    }

    [Parameter]
    public EventCallback<bool> IsShownChanged { get; set; }

    public async Task Update()
    {
        base.StateHasChanged();
        _modalContainer?.Update();
        await Task.Delay(1);
    }

    public override async Task SetParametersAsync(ParameterView parameters)
    {
        // The new value must be compared before base.SetParametersAsync runs, because after that
        // IsShown already equals newIsShown.
        var isShownUpdated = parameters.TryGetValue<bool>(
            nameof(IsShown), out var newIsShown) &&
                      !EqualityComparer<bool>.Default.Equals(newIsShown, IsShown);
        
        await base.SetParametersAsync(parameters);
    
        if (isShownUpdated)
        {
            await Update();
        }
    }
}
