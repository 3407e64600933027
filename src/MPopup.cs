using UnityEngine;

/// <summary>
/// A popup window of the UI kit; distribToLayer puts it on the "popup" layer.
/// </summary>
public class MPopup : MUIComponent {
}
