/*
 * CSS class names for modal sizes, for use as the Class parameter of the modals.
 */
namespace com.evrivo.lib.modals.GenericModals;

public static class ModalClasses
{
    public static string SmallModal = "small-modal";
    public static string MediumModal = "medium-modal";
    public static string MediumPlusModal = "medium-plus-modal";
    public static string LargeModal = "large-modal";
    public static string FullScreenModal = "full-screen-modal";
}
