/*
 * Flag set for tooltip requests; values combine bitwise, and None means no flag is set.
 */
using System;

[Flags]
public enum TooltipRequestTags
{
	None = 0,
	Normal = 1
}
