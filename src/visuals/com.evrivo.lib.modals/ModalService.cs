/*
 * Thin wrapper that forwards each dialog call, with its default values, to the registered
 * container. Components inject this service instead of the container itself. No method adds any
 * logic, so any state, such as a task or dialog already running, and any exception comes from the
 * container.
 */
using com.evrivo.lib.modals.Abstractions.Interfaces;

namespace com.evrivo.lib.modals;

public class ModalService : IModalService
{
    /// <summary>
    /// Set by ModalContainer.OnInitialized. Until that runs it is null, and every forwarding method
    /// fails when it tries to use it.
    /// </summary>
    public IModalContainer Container { get; set; } = null!;

    public async Task<bool> BooleanResul(string title, string message, string trueBtnText = "Oui", string falseBtnText = "Non")
    {
        return await Container.BooleanResul(title, message, trueBtnText, falseBtnText);
    }

    public async Task ShowError(Exception exception)
    {
        await Container.ShowError(exception);
    }

    public async Task ShowInfo(string title, string message)
    {
        await Container.ShowInfo(title, message);
    }

    public async Task ShowLoading(string title = "Chargement", string? detail = null)
    {
        await Container.ShowLoading(title, detail);
    }

    public async Task HideLoading()
    {
        await Container.HideLoading();
    }

    public async Task ShowFullScreenLoading()
    {
        await Container.ShowFullScreenLoading();
    }

    public async Task HideFullScreenLoading()
    {
        await Container.HideFullScreenLoading();
    }

    public async Task Update()
    {
        await Container.Update();
    }

    public async Task Clear()
    {
        await Container.Clear();
    }
    
    public async Task<bool> TaskLoading(Task task, string title = "Chargement", string? detail = null)
    {
        return await Container.TaskLoading(task, title, detail);
    }
}
