/*
 * Holds one instance of each built-in modal and runs every dialog the service offers. ShowLoading
 * and the other show or hide calls set a flag and redraw. ShowInfo, TaskLoading and BooleanResul
 * fill in the modal's text and wait for AwaitResult to finish. Two flags stop a second TaskLoading
 * or BooleanResul from starting while one is still running, so each of these calls must finish
 * before the next begins.
 */
using com.evrivo.lib.modals.Abstractions.Interfaces;
using com.evrivo.lib.modals.GenericModals;
using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals;

public partial class ModalContainer : ComponentBase, IModalContainer
{
    /// <summary>
    /// Set for the whole time a TaskLoading call is running.
    /// </summary>
    private bool _taskLoadingWorking;

    /// <summary>
    /// Set for the whole time a BooleanResul dialog is open.
    /// </summary>
    private bool _booleanResultModalShown;

    private bool _showInfo;

    private bool _showLoading;

    private bool _showTaskModal;

    private bool _showBooleanResultModal;

    private bool _showError;

    private bool _showFullScreenLoading;

    private InfoModal _tempInfoModal = null!;
    private LoadingModal _tempLoadingModal = null!;
    private TaskModal _taskModal = null!;
    private BooleanResultModal _booleanResultModal = null!;
    private ErrorModal _tempErrorModal = null!;
    private FullScreenLoadingModal _tempFullScreenLoadingModal = null!;

    public async Task ShowError(Exception exception)
    {
        await _tempErrorModal.ShowException(exception);
    }

    public async Task ShowInfo(string title, string message)
    {
        _tempInfoModal.Title = title;
        _tempInfoModal.Message = message;
        // The limit of 10 hours, passed in ticks, keeps the dialog open for all practical purposes
        // until the user closes it.
        await _tempInfoModal.AwaitResult(true, TimeSpan.FromHours(10).Ticks);
        // Short pause after the modal closes, before control goes back to the caller.
        await Task.Delay(50);
    }

    public async Task ShowLoading(string title = "Chargement", string? detail = null)
    {
        _tempLoadingModal.Title = title;
        _tempLoadingModal.Detail = detail;
        _showLoading = true;
        await Update();
    }

    public async Task HideLoading()
    {
        _showLoading = false;
        await Update();
    }

    public async Task ShowFullScreenLoading()
    {
        _showFullScreenLoading = true;
        await Update();
    }

    public async Task HideFullScreenLoading()
    {
        _showFullScreenLoading = false;
        await Update();
    }

    public async Task<bool> TaskLoading(Task task, string title = "Chargement", string? detail = null)
    {
        // Only one task can use the shared task modal at a time, so a second call throws instead
        // of overwriting Title, Detail and WorkLoad.
        if (_taskLoadingWorking)
        {
            throw new DuplicateWaitObjectException("Une tâche est déjà en cours dans la modale de chargemet");
        }
        _taskLoadingWorking = true;
        _taskModal.Title = title;
        _taskModal.Detail = detail;
        // The cancellation token is ignored here, so the wrapped task keeps running whatever the
        // modal does.
        _taskModal.WorkLoad = async token =>
        {
            await task;
        };
        var result = await _taskModal.AwaitResult(true, TimeSpan.FromHours(10).Ticks);
        _taskLoadingWorking = false;
        return result;
    }

    public async Task<bool> BooleanResul(string title, string message, string trueBtnText = "Oui",
        string falseBtnText = "Non")
    {
        // There is only one BooleanResul modal, so a second dialog opened at the same time would
        // overwrite its text.
        if (_booleanResultModalShown)
        {
            throw new DuplicateWaitObjectException("Une modale \"BooleanResul\" est déjà affichée");
        }
        _booleanResultModalShown = true;
        _booleanResultModal.Title = title;
        _booleanResultModal.Message = message;
        _booleanResultModal.TrueBtnText = trueBtnText;
        _booleanResultModal.FalseBtnText = falseBtnText;
        var result = await _booleanResultModal.AwaitResult(true, TimeSpan.FromHours(10).Ticks);
        _booleanResultModalShown = false;
        return result;
    }

    public async Task Clear()
    {
        // Copies the list so the loop is not disturbed if Modals changes, and pops items so the
        // most recently shown modal closes first.
        var modals = new Stack<IBaseModal>(Modals);
        while (modals.Any())
        {
            ((BaseModal)modals.Pop()).BoundIsShown = false;
        }
        await Update();
    }
}
