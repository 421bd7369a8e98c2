using Microsoft.AspNetCore.Components;
using com.evrivo.lib.modals;

namespace com.evrivo.lib.modals;

public partial class _Imports : Microsoft.AspNetCore.Components.ComponentBase
{
}
