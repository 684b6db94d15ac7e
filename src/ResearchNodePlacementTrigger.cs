/*
 * Drives an in-world button for one research node: Update picks a status each frame from research,
 * build and inventory state, and SetState swaps the light's material to match. Clicking hands the
 * research id to the scene's ResearchNodePlacerInteraction and switches the
 * InteractionModeSelector to it. The same locked and built checks gate the tooltip verb and
 * IsInteractable. createTooltips builds the workshop and tech tooltips, which updateTooltips later
 * refreshes.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UIElements;
using Object = UnityEngine.Object;

/// <summary>
/// Click to build: finds the existing ResearchNodePlacerInteraction in the
/// scene and switches to it, so the node can be placed.
/// The light shows whether the node is unlocked, built, locked by research,
/// unaffordable or ready.
/// </summary>
public class ResearchNodePlacementTrigger : MonoBehaviour, IInteractable, TooltipProvider, IGetHighlighted
{
    /// <summary>
    /// Update tests these in a fixed order, so a research that is unlocked shows as unlocked even
    /// when its node is also built.
    /// </summary>
    const int STATE_UNLOCKED = 0;
    const int STATE_BUILT = 1;
    const int STATE_LOCKED = 2;
    const int STATE_CANT_AFFORD = 3;
    const int STATE_READY = 4;

    public ResearchId researchId;
    public ResearchId enablingResearch;
    public Material unlockedMaterial;
    public Material lockedMaterial;
    public Material cantAffordMaterial;
    public Material placedMaterial;
    public Material readyMaterial;
    public MeshRenderer lightIndicator;

    public int lastState;
    Tween colorTween;

    void OnEnable()
    {
        // -1 matches no case in SetState, so the light keeps its current material until Update
        // picks a real state.
        SetState(-1, true);
        HighlightOff();
    }

    bool IsResearchLocked()
    {
        // ResearchId.Invalid means the node has no prerequisite research.
        if (enablingResearch == ResearchId.Invalid)
        {
            return false;
        }
        return !PiperMain.p.game.world.data.researchData.getUnlocked(enablingResearch);
    }

    // How this trigger's action reads in the tooltip's primary-action line.
    public string primaryVerb = "Build Research Node";

    public void GetPrimaryVerb(out string text, out bool actionEnabled, out string errorMessage)
    {
        text = primaryVerb ?? "";
        bool locked = IsResearchLocked();
        bool built = PiperMain.p.game.world.data.researchNodesBuilt.getNodeBuilt(researchId);
        actionEnabled = !locked && !built;
        // Locked takes priority over built when the error text is chosen.
        errorMessage = locked ? "Requires research" : built ? "Already built" : "";
    }

    public void Interact(InteractionMode interactionMode)
    {
        // Switch straight to the research node placement mode.
        var placer = FindObjectOfType<ResearchNodePlacerInteraction>();
        if (placer == null)
        {
            Debug.LogError("ResearchNodePlacementTrigger: no ResearchNodePlacerInteraction found in scene. Add the component and register it in InteractionModeSelector.allModes.");
            return;
        }
        // Both fields are set before SkipToMode, so the placer already holds the node to place
        // when the mode switches.
        placer.cameFromSuperTool = true;
        placer.researchIdToPlace = researchId;

        var selector = FindObjectOfType<InteractionModeSelector>();
        // If the placer is not registered, the error is logged and the mode is left unchanged.
        if (!selector.allModes.Contains(placer))
        {
            Debug.LogError($"ResearchNodePlacementTrigger: {placer.GetType().Name} is not in InteractionModeSelector.allModes. Add it to the list in the inspector.");
            return;
        }
        selector.SkipToMode(placer);
    }

    public bool IsInteractable(InteractionMode interactionMode)
    {
        // Mirrors actionEnabled in GetPrimaryVerb.
        return !IsResearchLocked() && !PiperMain.p.game.world.data.researchNodesBuilt.getNodeBuilt(researchId);
    }

    public void HighlightOn()
    {
        // Unity's bool conversion treats a missing or destroyed indicator as false.
        if (highlightedIndicator)
        {
            highlightedIndicator.SetState(true, false);
        }
    }

    public void HighlightOff()
    {
        if (highlightedIndicator)
        {
            highlightedIndicator.SetState(false, false);
        }
    }
    public BaseIndicator highlightedIndicator;

    public GameObject GetGameObject()
    {
        return this.gameObject;
    }

    void Update()
    {
        if (researchId == ResearchId.Invalid)
        {
            // Deactivating the object also stops further Update calls.
            gameObject.SetActive(false );
            return;
        }

        var world = PiperMain.p.game.world;

        if (world.data.researchData.getUnlocked(researchId))
        {
            SetState(STATE_UNLOCKED);
            return;
        }

        if (world.data.researchNodesBuilt.getNodeBuilt(researchId))
        {
            SetState(STATE_BUILT);
            return;
        }

        if (IsResearchLocked())
        {
            SetState(STATE_LOCKED);
            return;
        }

        var placeProto = PropPrototypes.instance[PropPrototypeId.ResearchNode];
        // The node counts as affordable when the inventory holds at least craftCost of the
        // ResearchNode prototype's cost item.
        if (world.data.inventory.getCount(placeProto.craftCostItemId) < placeProto.craftCost)
        {
            SetState(STATE_CANT_AFFORD);
            return;
        }

        SetState(STATE_READY);
    }

    void SetState(int newState, bool force = false)
    {
        if (newState != lastState || force)
        {
            lastState = newState;
        }
        // The material is reapplied on every call, even when the state has not changed.
        switch (lastState)
        {
            case STATE_UNLOCKED:
                lightIndicator.material = unlockedMaterial;
                break;
            case STATE_BUILT:
                lightIndicator.material = placedMaterial;
                break;
            case STATE_LOCKED:
                lightIndicator.material = lockedMaterial;
                break;
            case STATE_CANT_AFFORD:
                lightIndicator.material = cantAffordMaterial;
                break;
            case STATE_READY:
                lightIndicator.material = readyMaterial;
                break;
        }
    }

    public bool doToolTip = true;

    public List<VisualElement> createTooltips(TooltipRequestTags requestedTags)
    {
        if (!doToolTip)
        {
            return new List<VisualElement>();
        }
        // Both early exits return an empty list, not null.
        if ((requestedTags & TooltipRequestTags.Normal) == 0)
        {
            return new List<VisualElement>();
        }
        var inputs = new List<ConnectionPointPrototype>();
        // A research without a description gets a tooltip with no inputs; otherwise each input
        // fluid becomes an input connection point.
        if (Constants.researchDescriptions.TryGetValue(researchId, out var researchInfo))
        {
            foreach (var item in researchInfo.inputFluids)
            {
                inputs.Add(new ConnectionPointPrototype()
                {
                    connectionType = ConnectionPointType.Input,
                    staticItemType = item,
                });
            }
        }
        // The tooltips are kept in fields so updateTooltips can refresh them.
        _tooltip = WorkshopTooltip.Create(PropPrototypeId.ResearchNode, inputs, false, 0);
        _techTooltip = TechInfoTooltip.Create(researchId);
        return new List<VisualElement> { _tooltip, _techTooltip };
    }
    public void updateTooltips(TooltipRequestTags requestedTags)
    {
        if (!doToolTip)
        {
            return;
        }
        if ((requestedTags & TooltipRequestTags.Normal) == 0)
        {
            return;
        }
        var built = PiperMain.p.game.world.data.researchNodesBuilt.getNodeBuilt(researchId);
        // The null-conditional calls cover the case where createTooltips has not run or exited
        // early.
        _tooltip?.Update(PropPrototypeId.ResearchNode, enablingResearch, built);
        _techTooltip?.Update();
    }


    private WorkshopTooltip _tooltip;
    private TechInfoTooltip _techTooltip;

}
