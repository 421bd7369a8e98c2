/*
 * bUnit tests that drive IModalService against a rendered HostPage and read the dialogs back from
 * the markup, checking what each call shows, when its task ends and what it returns. Calls that
 * wait are started without await and checked while still pending. They are then ended by a click,
 * a finished task or Clear.
 */
using Bunit;
using com.evrivo.lib.modals.Abstractions.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace com.evrivo.lib.modals.Tests;

public class ModalTests : BunitContext
{
    private readonly IRenderedComponent<HostPage> _page;
    private readonly IModalService _modals;

    /// <summary>
    /// The service is registered before Render, since bUnit resolves injected services at the first
    /// render; the tests then use the instance the page holds.
    /// </summary>
    public ModalTests()
    {
        Services.AddScoped<IModalService, ModalService>();
        _page = Render<HostPage>();
        _modals = _page.Instance.Modals;
    }

    /// <summary>
    /// Joins the trimmed text of every open dialog with "|", so the result is empty exactly when no
    /// .modal-container is rendered.
    /// </summary>
    private string Shown => string.Join("|", _page.FindAll(".modal-container").Select(modal => modal.TextContent.Trim()));

    // A call that waits on a dialog is left running; the dialog is drawn once the renderer has run it.
    private void WaitShown(params string[] texts) =>
        _page.WaitForAssertion(() => Assert.All(texts, text => Assert.Contains(text, Shown)));

    /// <summary>
    /// Runs the call on the renderer's dispatcher; WaitAsync fails the test with a TimeoutException
    /// after 10 seconds instead of hanging on a dialog nobody answers.
    /// </summary>
    private Task<T> Call<T>(Func<Task<T>> call) => _page.InvokeAsync(call).WaitAsync(TimeSpan.FromSeconds(10));

    private Task Call(Func<Task> call) => _page.InvokeAsync(call).WaitAsync(TimeSpan.FromSeconds(10));

    [Fact]
    public async Task ShowInfo_ShowsTitleAndMessage_AndReturnsOnItsButton()
    {
        var info = Call(() => _modals.ShowInfo("Titre", "Le message"));

        WaitShown("Titre", "Le message");
        // ShowInfo is still waiting for its button.
        Assert.False(info.IsCompleted);
        _page.Find(".modal-container button").Click();
        await info;
        Assert.Empty(Shown);
    }

    [Fact]
    public async Task ShowError_ShowsErreurAndTheMessage_AndReturnsOnItsButton()
    {
        var error = Call(() => _modals.ShowError(new InvalidOperationException("Disque plein")));

        WaitShown("Erreur", "Disque plein");
        _page.Find(".modal-container button").Click();
        await error;
        Assert.Empty(Shown);
    }

    [Fact]
    public async Task BooleanResul_ReturnsTheButtonClicked_AndRefusesASecondQuestion()
    {
        var question = Call(() => _modals.BooleanResul("Question", "Continuer ?"));

        WaitShown("Question", "Continuer ?");
        Assert.Equal(new[] { "Oui", "Non" }, _page.FindAll(".modal-container button").Select(b => b.TextContent));
        // A second question while one is pending throws DuplicateWaitObjectException, and the
        // first question stays open.
        await Assert.ThrowsAsync<DuplicateWaitObjectException>(() => Call(() => _modals.BooleanResul("Autre", "?")));
        // The first button is Oui, so the answer is true.
        _page.FindAll(".modal-container button")[0].Click();
        Assert.True(await question);

        question = Call(() => _modals.BooleanResul("Question", "Continuer ?", "Oui !", "Non !"));
        WaitShown("Non !");
        _page.Find("button:contains('Non !')").Click();
        Assert.False(await question);
        Assert.Empty(Shown);
    }

    [Fact]
    public async Task TaskLoading_ShowsWhileTheTaskRuns_AndRefusesASecondTask()
    {
        var work = new TaskCompletionSource();
        var loading = Call(() => _modals.TaskLoading(work.Task, "Envoi", "3 fichiers"));

        WaitShown("Envoi", "3 fichiers");
        Assert.NotNull(_page.Find(".modal-container .fa-spinner"));
        // A second task is refused the same way while the first one runs.
        await Assert.ThrowsAsync<DuplicateWaitObjectException>(() => Call(() => _modals.TaskLoading(Task.CompletedTask)));
        work.SetResult();
        Assert.True(await loading);
        Assert.Empty(Shown);
    }

    [Fact]
    public async Task TaskLoading_ReturnsFalse_WhenTheTaskFails()
    {
        // A faulted task ends the wait without a click, so the call can be awaited directly.
        var failed = await Call(() => _modals.TaskLoading(Task.FromException(new IOException())));

        Assert.False(failed);
        Assert.Empty(Shown);
    }

    [Fact]
    public async Task ShowLoading_StaysUntilHideLoading()
    {
        // ShowLoading returns at once and its dialog stays open, with the default title
        // Chargement.
        await Call(() => _modals.ShowLoading(detail: "Patientez"));

        Assert.Contains("Chargement", Shown);
        Assert.Contains("Patientez", Shown);
        Assert.NotNull(_page.Find(".modal-container .fa-spinner"));
        await Call(() => _modals.HideLoading());
        Assert.Empty(Shown);
    }

    [Fact]
    public async Task ShowFullScreenLoading_StaysUntilHidden()
    {
        await Call(() => _modals.ShowFullScreenLoading());

        Assert.NotNull(_page.Find(".modal-container.first-modal-container .full-screen-loading-base .full-screen-font"));
        await Call(() => _modals.HideFullScreenLoading());
        Assert.Empty(Shown);
    }

    [Fact]
    public async Task Clear_ClosesEveryDialog_AndEndsTheWaitingCall()
    {
        await Call(() => _modals.ShowLoading());
        var question = Call(() => _modals.BooleanResul("Question", "Continuer ?"));
        WaitShown("Chargement", "Question");
        // The loading dialog and the question are open at the same time.
        Assert.Equal(2, _page.FindAll(".modal-container").Count);

        await Call(() => _modals.Clear());

        Assert.Empty(Shown);
        // Clear ends the pending question with false.
        Assert.False(await question);
        // A new question is accepted, so Clear also freed the pending wait.
        question = Call(() => _modals.BooleanResul("Encore", "Continuer ?"));
        WaitShown("Encore");
    }

    [Fact]
    public async Task OwnDialogs_StackInOpeningOrder_AndCloseOnAClickOutside()
    {
        await _page.Find("#open-under").ClickAsync(new());
        await _page.Find("#open-over").ClickAsync(new());

        var shown = _page.FindAll(".modal-container");
        Assert.Equal(2, shown.Count);
        // Dialogs are listed in opening order, and only the last one opened carries
        // first-modal-container and z-index 1001.
        Assert.Contains("large-modal", shown[0].InnerHtml);
        Assert.DoesNotContain("first-modal-container", shown[0].ClassName);
        Assert.Contains("Over", shown[1].TextContent);
        Assert.Contains("first-modal-container", shown[1].ClassName);
        Assert.Equal("z-index: 1001", shown[1].GetAttribute("style"));

        // A click on the topmost container closes only that dialog.
        await _page.Find(".first-modal-container").ClickAsync(new());
        Assert.False(_page.Instance.Over);
        Assert.True(_page.Instance.Under);
        Assert.Single(_page.FindAll(".modal-container"));
    }
}
