/*
 * Creates tooltip elements for the requested tags and later updates them.
 */
using System.Collections.Generic;
using UnityEngine.UIElements;

public interface TooltipProvider
{
	List<VisualElement> createTooltips(TooltipRequestTags requestedTags);
	void updateTooltips(TooltipRequestTags requestedTags);
}
