using com.evrivo.lib.modals;
using com.evrivo.lib.modals.Abstractions.Interfaces;
using ModalsExample;

var builder = WebApplication.CreateBuilder(args);
// A plain `dotnet run` starts in Production, where the framework's and the library's static files are served only so.
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
// Scoped, so each circuit gets its own ModalService and its own set of dialogs.
builder.Services.AddScoped<IModalService, ModalService>();

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
