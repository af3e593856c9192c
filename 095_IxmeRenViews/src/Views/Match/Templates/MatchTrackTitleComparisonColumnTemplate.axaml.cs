/*
 * Avalonia comparison column that adds two styled string properties on top of its base template,
 * holding extra information for the desired track and the found track so markup can bind or style
 * them.
 */
using Avalonia;
using Avalonia.Controls;
using IxmeRen.Views.Controls;

namespace IxmeRen.Views.Views.Match.Templates ;

public partial class MatchTrackTitleComparisonColumnTemplate:MatchTrackComparisonColumnTemplate {
	/// <summary>
	/// No default value is given at registration, so the property reads null until it is set.
	/// </summary>
	public static readonly StyledProperty<string> DesiredTrackAdditionalInformationProperty =
		AvaloniaProperty.Register<MatchTrackTitleComparisonColumnTemplate,string>(nameof(DesiredTrackAdditionalInformation));

	public string DesiredTrackAdditionalInformation {
		get => this.GetValue(DesiredTrackAdditionalInformationProperty);
		set => this.SetValue(DesiredTrackAdditionalInformationProperty,value);
	}

	/// <summary>
	/// Mirrors the desired-track property on the found-track side of the comparison.
	/// </summary>
	public static readonly StyledProperty<string> FoundTrackAdditionalInformationProperty =
		AvaloniaProperty.Register<MatchTrackTitleComparisonColumnTemplate,string>(nameof(FoundTrackAdditionalInformation));

	public string FoundTrackAdditionalInformation {
		get => this.GetValue(FoundTrackAdditionalInformationProperty);
		set => this.SetValue(FoundTrackAdditionalInformationProperty,value);
	}

	public MatchTrackTitleComparisonColumnTemplate() {
		// Loads this control's markup, so the child controls exist only after this call.
		this.InitializeComponent();
	}
}
