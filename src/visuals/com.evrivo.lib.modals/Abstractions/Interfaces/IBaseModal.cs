/*
 * Marker interface with no members; IModalContainer keeps its open dialogs as a list of these.
 */
namespace com.evrivo.lib.modals.Abstractions.Interfaces;

public interface IBaseModal
{
}
