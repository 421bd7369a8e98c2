using Microsoft.AspNetCore.Components;

namespace com.evrivo.lib.modals;

public partial class _Imports : ComponentBase
{
}
