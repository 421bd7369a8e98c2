/*
 * Service contract that exposes an IModalContainer through Container and offers the same dialog
 * calls, from yes/no questions and messages to loading screens and closing every open dialog.
 */
namespace com.evrivo.lib.modals.Abstractions.Interfaces;

public interface IModalService
{
    IModalContainer Container { get; set; }

    Task<bool> BooleanResul(string title, string message, string trueBtnText = "Oui", string falseBtnText = "Non");

    Task ShowError(Exception exception);

    Task ShowInfo(string title, string message);

    Task ShowLoading(string title = "Chargement", string? detail = null);

    Task HideLoading();

    Task ShowFullScreenLoading();

    Task HideFullScreenLoading();

    Task Update();

    Task Clear();

    Task<bool> TaskLoading(Task task, string title = "Chargement", string? detail = null);
}
