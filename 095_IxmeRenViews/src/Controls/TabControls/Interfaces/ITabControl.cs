namespace IxmeRen.Views.Controls.TabControls.Interfaces;

/// <summary>A control that shows one tab of a page: <see cref="SelectedTab"/> is the tab it shows.</summary>
public interface ITabControl<T>
{
    T SelectedTab { get; set; }
}
