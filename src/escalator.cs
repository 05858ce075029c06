using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;


[System.Serializable]
[FriendlyName("Untitled", "")]
[NodePath("Graphs")]
public class escalator : uScriptLogic
{
    /// <summary>
    /// Set only by SetParent; SyncUnityHooks copies it into owner_Connection_8, so a null parent
    /// leaves every trigger and start event unsubscribed.
    /// </summary>
    private GameObject parentGameObject;
    #region Standard Unity Hooks
    private uScript_GUI thisScriptsOnGuiListener;
    /// <summary>
    /// Checked only on the graph-start path in Relay_In_4: false ends that path before any clip is
    /// positioned or played, while the trigger-enter path never reads it.
    /// </summary>
    public bool animate_or_not = true;
    /// <summary>
    /// Records the owner object and hands it to every logic node this graph holds; call it before
    /// Start, because SyncUnityHooks takes the owner for its event subscriptions from
    /// parentGameObject.
    /// </summary>
    public override void SetParent(GameObject g)
    {
        parentGameObject = g;
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_1.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_4.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_6.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_9.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_10.SetParent(g);
        logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_11.SetParent(g);
        logic_uScriptAct_GetAnimationState_uScriptAct_GetAnimationState_12.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_14.SetParent(g);
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15.SetParent(g);
        logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_16.SetParent(g);
        logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_18.SetParent(g);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_19.SetParent(g);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_21.SetParent(g);
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_22.SetParent(g);
        logic_uScriptAct_GetAnimationState_uScriptAct_GetAnimationState_26.SetParent(g);
}
    /// <summary>
    /// Subscribes to the node-level events that continue the chain: each SetAnimationPosition Out
    /// leads to its matching PlayAnimation, and both PlayAnimation Finished events land in empty
    /// relays. OnDestroy removes the same four handlers.
    /// </summary>
    public void Awake()
    {
        logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_11.Out += new uScriptAct_SetAnimationPosition.uScriptEventHandler(uScriptAct_SetAnimationPosition_Out_11);
        logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_18.Out += new uScriptAct_SetAnimationPosition.uScriptEventHandler(uScriptAct_SetAnimationPosition_Out_18);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_19.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_19);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_21.Finished += new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_21);
    }
    /// <summary>
    /// SyncUnityHooks resolves the stairs object and the owner and subscribes to the owner's
    /// events; the flag is set only afterwards, so if it was still false the sync treats every
    /// reference as needing a refresh.
    /// </summary>
    public void Start()
    {
        SyncUnityHooks();
        m_RegisteredForEvents = true;
    }
    /// <summary>
    /// RegisterForUnityHooks resubscribes only when the flag is false and owner_Connection_8 is
    /// already set, which is the state OnDisable leaves behind; on an enable before Start the owner
    /// is still null and subscription is left to Start.
    /// </summary>
    public void OnEnable()
    {
        RegisterForUnityHooks();
        m_RegisteredForEvents = true;
    }
    /// <summary>
    /// Clearing the flag lets the next OnEnable re-add the handlers removed here.
    /// </summary>
    public void OnDisable()
    {
        UnregisterEventListeners();
        m_RegisteredForEvents = false;
    }
    /// <summary>
    /// The two PlayAnimation nodes get their per-frame Update from here; nothing else in this class
    /// advances them.
    /// </summary>
    public void Update()
    {
        SyncEventListeners();
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_19.Update();
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_21.Update();
    }
    /// <summary>
    /// Mirrors Awake: the removals build delegates over the same instance and methods, which C#
    /// delegate removal treats as equal to the ones added.
    /// </summary>
    public void OnDestroy()
    {
        logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_11.Out -= new uScriptAct_SetAnimationPosition.uScriptEventHandler(uScriptAct_SetAnimationPosition_Out_11);
        logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_18.Out -= new uScriptAct_SetAnimationPosition.uScriptEventHandler(uScriptAct_SetAnimationPosition_Out_18);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_19.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_19);
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_21.Finished -= new uScriptAct_PlayAnimation.uScriptEventHandler(uScriptAct_PlayAnimation_Finished_21);
    }
    #endregion
    #region Private Variables
    /// <summary>
    /// True from enable or start until disable; while false, SyncUnityHooks and
    /// RegisterForUnityHooks refresh references and subscriptions, and every _previous check copies
    /// the current stairs object.
    /// </summary>
    private bool m_RegisteredForEvents = false;
    /// <summary>
    /// Clip name for the down direction: positioned by node 18, played by node 21 and read back by
    /// node 26.
    /// </summary>
    private string local_17_System_String = "stairs_down";
    /// <summary>
    /// Clip name for the up direction: positioned by node 11, played by node 19 and read back by
    /// node 12.
    /// </summary>
    private string local_20_System_String = "stairs_up";
    /// <summary>
    /// Normalized position of the up clip, saved on trigger exit by Relay_In_12 and handed back to
    /// SetAnimationPosition in Relay_In_11; it starts at 0, so the first up play is given position
    /// 0.
    /// </summary>
    private float local_13_System_Single = (float)0;
    /// <summary>
    /// Down-clip counterpart of local_13, saved by Relay_In_26 and handed to SetAnimationPosition
    /// in Relay_In_18.
    /// </summary>
    private float local_25_System_Single = (float)0;
    /// <summary>
    /// Target of every animation node; first filled by GameObject.Find("stairs") in SyncUnityHooks,
    /// then replaced in Relay_In_22 by the first child the node returns from the owner.
    /// </summary>
    private GameObject local_STAIRS_UnityEngine_GameObject = null;
    /// <summary>
    /// Copied from the stairs field whenever the two differ or events are unregistered; each Relay
    /// that uses the stairs object performs this copy first.
    /// </summary>
    private GameObject local_STAIRS_UnityEngine_GameObject_previous = null;
    /// <summary>
    /// Owner whose uScript_Triggers and uScript_Global components raise this graph's events, and
    /// the parent searched for the stairs child.
    /// </summary>
    private GameObject owner_Connection_8 = null;
    #endregion

    #region Unity Method Hooks
    /// <summary>
    /// Resolves references in order: the stairs object by scene-wide name, its _previous copy, then
    /// the owner and its subscriptions. Each step runs only when its field is null (or differs, for
    /// the copy) or the flag is false, so a call after registration with both fields set does
    /// nothing.
    /// </summary>
    private void SyncUnityHooks()
    {
        SyncEventListeners();
        // GameObject.Find searches the whole scene by name; the result is only a first value,
        // overwritten once Relay_In_22 runs.
        if ((null == (GameObject)local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject = (GameObject)GameObject.Find("stairs");
        }
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        // The owner is taken from parentGameObject; if SetParent never ran, it stays null and no
        // components are added or events subscribed.
        if ((null == owner_Connection_8 || false == m_RegisteredForEvents))
        {
            owner_Connection_8 = parentGameObject;
            if (null != owner_Connection_8)
            {
                // Adds a uScript_Triggers component when the owner lacks one, so the following
                // check finds one to configure.
                if (null == owner_Connection_8.GetComponent<uScript_Triggers>())
                {
                    owner_Connection_8.AddComponent<uScript_Triggers>();
                }
                if (null != owner_Connection_8.GetComponent<uScript_Triggers>())
                {
                    uScript_Triggers trigegrSender = owner_Connection_8.GetComponent<uScript_Triggers>();
                    // Copies event_UnityEngine_GameObject_TimesToTrigger_7, which this class never
                    // changes from its initial value, into the trigger component.
                    trigegrSender.TimesToTrigger = event_UnityEngine_GameObject_TimesToTrigger_7;
                }
                if (null == owner_Connection_8.GetComponent<uScript_Triggers>())
                {
                    owner_Connection_8.AddComponent<uScript_Triggers>();
                }
                if (null != owner_Connection_8.GetComponent<uScript_Triggers>())
                {
                    uScript_Triggers trigegrSender = owner_Connection_8.GetComponent<uScript_Triggers>();
                    // Enter and exit feed the Relay chains below; WhileInsideTrigger reaches an
                    // empty relay.
                    trigegrSender.OnEnterTrigger += Instance_OnEnterTrigger_7;
                    trigegrSender.OnExitTrigger += Instance_OnExitTrigger_7;
                    trigegrSender.WhileInsideTrigger += Instance_WhileInsideTrigger_7;
                }
                // uScript_Global supplies the start events: uScriptStart begins the lookup chain
                // at Relay_In_22, and uScriptLateStart reaches an empty relay.
                if (null == owner_Connection_8.GetComponent<uScript_Global>())
                {
                    owner_Connection_8.AddComponent<uScript_Global>();
                }
                if (null != owner_Connection_8.GetComponent<uScript_Global>())
                {
                    uScript_Global uscriptGlobalSender = owner_Connection_8.GetComponent<uScript_Global>();
                    uscriptGlobalSender.uScriptStart += Instance_uScriptStart_0;
                    uscriptGlobalSender.uScriptLateStart += Instance_uScriptLateStart_0;
                }
            }
        }
    }
    /// <summary>
    /// Resubscribes after OnDisable using the owner_Connection_8 an earlier SyncUnityHooks stored;
    /// it does not look up the stairs object or the owner again. Its subscriptions match
    /// SyncUnityHooks one for one, so UnregisterEventListeners removes them all.
    /// </summary>
    private void RegisterForUnityHooks()
    {
        SyncEventListeners();
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        if (false == m_RegisteredForEvents && null != owner_Connection_8)
        {
            if (null == owner_Connection_8.GetComponent<uScript_Triggers>())
            {
                owner_Connection_8.AddComponent<uScript_Triggers>();
            }
            if (null != owner_Connection_8.GetComponent<uScript_Triggers>())
            {
                uScript_Triggers trigegrSender = owner_Connection_8.GetComponent<uScript_Triggers>();
                trigegrSender.TimesToTrigger = event_UnityEngine_GameObject_TimesToTrigger_7;
            }
            if (null == owner_Connection_8.GetComponent<uScript_Triggers>())
            {
                owner_Connection_8.AddComponent<uScript_Triggers>();
            }
            if (null != owner_Connection_8.GetComponent<uScript_Triggers>())
            {
                uScript_Triggers trigegrSender = owner_Connection_8.GetComponent<uScript_Triggers>();
                trigegrSender.OnEnterTrigger += Instance_OnEnterTrigger_7;
                trigegrSender.OnExitTrigger += Instance_OnExitTrigger_7;
                trigegrSender.WhileInsideTrigger += Instance_WhileInsideTrigger_7;
            }
            if (null == owner_Connection_8.GetComponent<uScript_Global>())
            {
                owner_Connection_8.AddComponent<uScript_Global>();
            }
            if (null != owner_Connection_8.GetComponent<uScript_Global>())
            {
                uScript_Global uscriptGlobalSender = owner_Connection_8.GetComponent<uScript_Global>();
                uscriptGlobalSender.uScriptStart += Instance_uScriptStart_0;
                uscriptGlobalSender.uScriptLateStart += Instance_uScriptLateStart_0;
            }
        }
    }

    private void SyncEventListeners()
    {
    }

    /// <summary>
    /// Removes the trigger and start handlers but leaves the added components on the owner and
    /// keeps owner_Connection_8, which RegisterForUnityHooks needs to resubscribe.
    /// </summary>
    private void UnregisterEventListeners()
    {
        if (null != owner_Connection_8)
        {
            if (null != owner_Connection_8.GetComponent<uScript_Triggers>())
            {
                uScript_Triggers trigegrSender = owner_Connection_8.GetComponent<uScript_Triggers>();
                trigegrSender.OnEnterTrigger -= Instance_OnEnterTrigger_7;
                trigegrSender.OnExitTrigger -= Instance_OnExitTrigger_7;
                trigegrSender.WhileInsideTrigger -= Instance_WhileInsideTrigger_7;
            }
            if (null != owner_Connection_8.GetComponent<uScript_Global>())
            {
                uScript_Global uscriptGlobalSender = owner_Connection_8.GetComponent<uScript_Global>();
                uscriptGlobalSender.uScriptStart -= Instance_uScriptStart_0;
                uscriptGlobalSender.uScriptLateStart -= Instance_uScriptLateStart_0;
            }
        }
    }

    #endregion

    #region Event Handlers
    /// <summary>
    /// Events are stored in vars in case they are needed at a later time after the event fired.
    /// </summary>
    int event_UnityEngine_GameObject_TimesToTrigger_7 = (int)0;
    /// <summary>
    /// Last object reported by any of the three trigger events; each handler stores it before
    /// relaying.
    /// </summary>
    UnityEngine.GameObject event_UnityEngine_GameObject_GameObject_7 = default(UnityEngine.GameObject);
    /// <summary>
    /// Each Instance_ handler adapts an event signature to a parameterless Relay method, keeping
    /// sender and arguments out of the graph logic.
    /// </summary>
    private void Instance_OnEnterTrigger_7(object o, uScript_Triggers.TriggerEventArgs e)
    {
        event_UnityEngine_GameObject_GameObject_7 = e.GameObject;
        Relay_OnEnterTrigger_7();
    }

    private void Instance_OnExitTrigger_7(object o, uScript_Triggers.TriggerEventArgs e)
    {
        event_UnityEngine_GameObject_GameObject_7 = e.GameObject;
        Relay_OnExitTrigger_7();
    }

    private void Instance_WhileInsideTrigger_7(object o, uScript_Triggers.TriggerEventArgs e)
    {
        event_UnityEngine_GameObject_GameObject_7 = e.GameObject;
        Relay_WhileInsideTrigger_7();
    }

    private void Instance_uScriptStart_0(object o, System.EventArgs e)
    {
        Relay_uScriptStart_0();
    }

    private void Instance_uScriptLateStart_0(object o, System.EventArgs e)
    {
        Relay_uScriptLateStart_0();
    }

    /// <summary>
    /// Node completion events wired in Awake are forwarded the same way, so positioning a clip
    /// leads straight into playing it.
    /// </summary>
    private void uScriptAct_SetAnimationPosition_Out_11(object o, System.EventArgs e)
    {
        Relay_Out_11();
    }

    private void uScriptAct_SetAnimationPosition_Out_18(object o, System.EventArgs e)
    {
        Relay_Out_18();
    }

    private void uScriptAct_PlayAnimation_Finished_19(object o, System.EventArgs e)
    {
        Relay_Finished_19();
    }

    private void uScriptAct_PlayAnimation_Finished_21(object o, System.EventArgs e)
    {
        Relay_Finished_21();
    }

    #endregion

    #region uScript Event Hooks
    /// <summary>
    /// Graph start: the only entry point that searches for the stairs child, and the start of the
    /// animate_or_not path.
    /// </summary>
    void Relay_uScriptStart_0()
    {
        Relay_In_22();
    }

    void Relay_uScriptLateStart_0()
    {
    }

    /// <summary>
    /// Chooses the clip in Relay_In_1: true positions and plays "stairs_up" from local_13, false
    /// does the same for "stairs_down" from local_25; it is read on every pass, so changing it
    /// between enter events switches direction.
    /// </summary>
    public bool up_or_down = true;
    /// <summary>
    /// Shared direction switch, reached from the start path through Relay_In_6 and from trigger
    /// enter through Relay_In_9.
    /// </summary>
    void Relay_In_1()
    {
        {
            logic_uScriptCon_CompareBool_Bool_1 = up_or_down;
        }
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_1.In(logic_uScriptCon_CompareBool_Bool_1);
        bool testTrue = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_1.True;
        bool testFalse = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_1.False;
        if (testTrue == true) Relay_In_11();
        if (testFalse == true) Relay_In_18();
    }

    /// <summary>
    /// Reached only after GetChildrenByName reports Out; a false animate_or_not ends the start path
    /// here.
    /// </summary>
    void Relay_In_4()
    {
        {
            logic_uScriptCon_CompareBool_Bool_4 = animate_or_not;
        }
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_4.In(logic_uScriptCon_CompareBool_Bool_4);
        {
            bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_4.True;
            if (test == true) Relay_In_6();
        }
    }

    /// <summary>
    /// Selects the entry point: Relay_In_6 follows the False output, while the enter and exit
    /// checks follow True. For example, with true, graph start stops at Relay_In_6, entering the
    /// trigger plays the chosen clip, and leaving it stores both clip positions and stops the
    /// animation.
    /// </summary>
    public bool trigger_start_or_always_animate = true;
    /// <summary>
    /// Follows the False output, the opposite of Relay_In_9, 10, 14 and 15, so for a given flag
    /// value playback comes either from graph start or from trigger events.
    /// </summary>
    void Relay_In_6()
    {
        {
            logic_uScriptCon_CompareBool_Bool_6 = trigger_start_or_always_animate;
        }
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_6.In(logic_uScriptCon_CompareBool_Bool_6);
        {
            bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_6.False;
            if (test == true) Relay_In_1();
        }
    }

    /// <summary>
    /// Enter and exit each test the same flag twice in a row (14 then 9, 15 then 10); with a false
    /// flag the trigger events go no further.
    /// </summary>
    void Relay_OnEnterTrigger_7()
    {
        Relay_In_14();
    }

    void Relay_OnExitTrigger_7()
    {
        Relay_In_15();
    }

    void Relay_WhileInsideTrigger_7()
    {
    }

    /// <summary>
    /// Second check of the same flag before the direction switch; unlike the start path, it does
    /// not consult animate_or_not.
    /// </summary>
    void Relay_In_9()
    {
        {
            logic_uScriptCon_CompareBool_Bool_9 = trigger_start_or_always_animate;
        }
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_9.In(logic_uScriptCon_CompareBool_Bool_9);
        {
            bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_9.True;
            if (test == true) Relay_In_1();
        }
    }

    /// <summary>
    /// On exit, begins saving positions by reading the up clip's state.
    /// </summary>
    void Relay_In_10()
    {
        {
            logic_uScriptCon_CompareBool_Bool_10 = trigger_start_or_always_animate;
        }
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_10.In(logic_uScriptCon_CompareBool_Bool_10);
        {
            bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_10.True;
            if (test == true) Relay_In_12();
        }
    }

    /// <summary>
    /// Reached when SetAnimationPosition node 11 raises Out; continues by playing the up clip.
    /// </summary>
    void Relay_Out_11()
    {
        Relay_In_19();
    }

    /// <summary>
    /// Seeds the up clip with the position saved on the last exit. Example: leaving the trigger
    /// while GetAnimationState reports 0.4 stores 0.4 in local_13; the next enter hands 0.4 here
    /// instead of 0, and node 11's Out then leads to Relay_In_19.
    /// </summary>
    void Relay_In_11()
    {
        // Every Relay that targets the stairs object repeats this sync of the _previous copy
        // before reading the object.
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        {
            logic_uScriptAct_SetAnimationPosition_target_11 = local_STAIRS_UnityEngine_GameObject;
            logic_uScriptAct_SetAnimationPosition_animationName_11 = local_20_System_String;
            logic_uScriptAct_SetAnimationPosition_normalizedPosition_11 = local_13_System_Single;
        }
        logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_11.In(logic_uScriptAct_SetAnimationPosition_target_11, logic_uScriptAct_SetAnimationPosition_animationName_11, logic_uScriptAct_SetAnimationPosition_normalizedPosition_11);
    }

    /// <summary>
    /// Reads the up clip's state even when the down clip was the one playing, so both saved
    /// positions are refreshed on every exit; only normalizedPosition is copied into shared state.
    /// </summary>
    void Relay_In_12()
    {
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        {
            logic_uScriptAct_GetAnimationState_target_12 = local_STAIRS_UnityEngine_GameObject;
            logic_uScriptAct_GetAnimationState_animationName_12 = local_20_System_String;
        }
        logic_uScriptAct_GetAnimationState_uScriptAct_GetAnimationState_12.In(logic_uScriptAct_GetAnimationState_target_12, logic_uScriptAct_GetAnimationState_animationName_12, out logic_uScriptAct_GetAnimationState_weight_12, out logic_uScriptAct_GetAnimationState_normalizedPosition_12, out logic_uScriptAct_GetAnimationState_animLength_12, out logic_uScriptAct_GetAnimationState_speed_12, out logic_uScriptAct_GetAnimationState_layer_12, out logic_uScriptAct_GetAnimationState_wrapMode_12);
        // This overwrite is the value the next Relay_In_11 reads.
        local_13_System_Single = logic_uScriptAct_GetAnimationState_normalizedPosition_12;
        {
            // Out gates the next step, so the down clip is read only after the up read reports
            // Out.
            bool test = logic_uScriptAct_GetAnimationState_uScriptAct_GetAnimationState_12.Out;
            if (test == true) Relay_In_26();
        }
    }

    void Relay_In_14()
    {
        {
            logic_uScriptCon_CompareBool_Bool_14 = trigger_start_or_always_animate;
        }
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_14.In(logic_uScriptCon_CompareBool_Bool_14);
        {
            bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_14.True;
            if (test == true) Relay_In_9();
        }
    }

    void Relay_In_15()
    {
        {
            logic_uScriptCon_CompareBool_Bool_15 = trigger_start_or_always_animate;
        }
        logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15.In(logic_uScriptCon_CompareBool_Bool_15);
        {
            bool test = logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15.True;
            if (test == true) Relay_In_10();
        }
    }

    /// <summary>
    /// Last step of the exit path: stops animation on a one-element target array built from the
    /// stairs object, passing AnimationName_16, which nothing in this class assigns.
    /// </summary>
    void Relay_In_16()
    {
        List<UnityEngine.GameObject> targets = new List<UnityEngine.GameObject>();
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        {
            targets.Add(local_STAIRS_UnityEngine_GameObject);
            logic_uScriptAct_StopAnimation_Target_16 = targets.ToArray();
        }
        logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_16.In(logic_uScriptAct_StopAnimation_Target_16, logic_uScriptAct_StopAnimation_AnimationName_16);
    }

    void Relay_Out_18()
    {
        Relay_In_21();
    }

    /// <summary>
    /// Down-direction counterpart of Relay_In_11, seeding "stairs_down" with local_25 before node
    /// 18's Out leads to Relay_In_21.
    /// </summary>
    void Relay_In_18()
    {
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        {
            logic_uScriptAct_SetAnimationPosition_target_18 = local_STAIRS_UnityEngine_GameObject;
            logic_uScriptAct_SetAnimationPosition_animationName_18 = local_17_System_String;
            logic_uScriptAct_SetAnimationPosition_normalizedPosition_18 = local_25_System_Single;
        }
        logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_18.In(logic_uScriptAct_SetAnimationPosition_target_18, logic_uScriptAct_SetAnimationPosition_animationName_18, logic_uScriptAct_SetAnimationPosition_normalizedPosition_18);
    }

    void Relay_Finished_19()
    {
    }

    /// <summary>
    /// Plays the up clip on a one-element array holding the stairs object, with the declared
    /// settings: speed factor 1, WrapMode.Loop, StopOtherAnimations false.
    /// </summary>
    void Relay_In_19()
    {
        List<UnityEngine.GameObject> targets = new List<UnityEngine.GameObject>();
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        {
            targets.Add(local_STAIRS_UnityEngine_GameObject);
            logic_uScriptAct_PlayAnimation_Target_19 = targets.ToArray();
            logic_uScriptAct_PlayAnimation_Animation_19 = local_20_System_String;
        }
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_19.In(logic_uScriptAct_PlayAnimation_Target_19, logic_uScriptAct_PlayAnimation_Animation_19, logic_uScriptAct_PlayAnimation_SpeedFactor_19, logic_uScriptAct_PlayAnimation_AnimWrapMode_19, logic_uScriptAct_PlayAnimation_StopOtherAnimations_19);
    }

    void Relay_Finished_21()
    {
    }

    /// <summary>
    /// Same as Relay_In_19, for the down clip.
    /// </summary>
    void Relay_In_21()
    {
        List<UnityEngine.GameObject> targets = new List<UnityEngine.GameObject>();
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        {
            targets.Add(local_STAIRS_UnityEngine_GameObject);
            logic_uScriptAct_PlayAnimation_Target_21 = targets.ToArray();
            logic_uScriptAct_PlayAnimation_Animation_21 = local_17_System_String;
        }
        logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_21.In(logic_uScriptAct_PlayAnimation_Target_21, logic_uScriptAct_PlayAnimation_Animation_21, logic_uScriptAct_PlayAnimation_SpeedFactor_21, logic_uScriptAct_PlayAnimation_AnimWrapMode_21, logic_uScriptAct_PlayAnimation_StopOtherAnimations_21);
    }

    /// <summary>
    /// Searches the owner for the name "stairs" with recursive set to false and the default
    /// SearchType, then replaces the stairs reference with FirstChild before testing Out.
    /// </summary>
    void Relay_In_22()
    {
        {
            logic_uScriptAct_GetChildrenByName_Target_22 = owner_Connection_8;
        }
        logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_22.In(logic_uScriptAct_GetChildrenByName_Target_22, logic_uScriptAct_GetChildrenByName_Name_22, logic_uScriptAct_GetChildrenByName_SearchMethod_22, logic_uScriptAct_GetChildrenByName_recursive_22, out logic_uScriptAct_GetChildrenByName_FirstChild_22, out logic_uScriptAct_GetChildrenByName_Children_22, out logic_uScriptAct_GetChildrenByName_ChildrenCount_22);
        // Assigned before Out is checked and without a condition, so the earlier GameObject.Find
        // result is replaced by whatever the node returned.
        local_STAIRS_UnityEngine_GameObject = logic_uScriptAct_GetChildrenByName_FirstChild_22;
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        {
            bool test = logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_22.Out;
            // Out continues into the animate_or_not gate.
            if (test == true) Relay_In_4();
        }
    }

    /// <summary>
    /// Reads the down clip's state after the up clip's and stores its normalizedPosition in
    /// local_25 for the next Relay_In_18; Out then leads to stopping the stairs animation.
    /// </summary>
    void Relay_In_26()
    {
        if ((local_STAIRS_UnityEngine_GameObject_previous != local_STAIRS_UnityEngine_GameObject || false == m_RegisteredForEvents))
        {
            local_STAIRS_UnityEngine_GameObject_previous = local_STAIRS_UnityEngine_GameObject;
        }
        {
            logic_uScriptAct_GetAnimationState_target_26 = local_STAIRS_UnityEngine_GameObject;
            logic_uScriptAct_GetAnimationState_animationName_26 = local_17_System_String;
        }
        logic_uScriptAct_GetAnimationState_uScriptAct_GetAnimationState_26.In(logic_uScriptAct_GetAnimationState_target_26, logic_uScriptAct_GetAnimationState_animationName_26, out logic_uScriptAct_GetAnimationState_weight_26, out logic_uScriptAct_GetAnimationState_normalizedPosition_26, out logic_uScriptAct_GetAnimationState_animLength_26, out logic_uScriptAct_GetAnimationState_speed_26, out logic_uScriptAct_GetAnimationState_layer_26, out logic_uScriptAct_GetAnimationState_wrapMode_26);
        local_25_System_Single = logic_uScriptAct_GetAnimationState_normalizedPosition_26;
        {
            bool test = logic_uScriptAct_GetAnimationState_uScriptAct_GetAnimationState_26.Out;
            if (test == true) Relay_In_16();
        }
    }

    #endregion

    #region Variable Declarations
    /// <summary>
    /// Each CompareBool node takes a Bool input field; the Relay methods branch on the node's own
    /// True and False properties.
    /// </summary>
    private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_1 = new uScriptCon_CompareBool();
    private bool logic_uScriptCon_CompareBool_Bool_1 = (bool)false;
    private bool logic_uScriptCon_CompareBool_True_1 = (bool)true;
    private bool logic_uScriptCon_CompareBool_False_1 = (bool)true;
    private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_4 = new uScriptCon_CompareBool();
    private bool logic_uScriptCon_CompareBool_Bool_4 = (bool)false;
    private bool logic_uScriptCon_CompareBool_True_4 = (bool)true;
    private bool logic_uScriptCon_CompareBool_False_4 = (bool)true;
    private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_6 = new uScriptCon_CompareBool();
    private bool logic_uScriptCon_CompareBool_Bool_6 = (bool)false;
    private bool logic_uScriptCon_CompareBool_True_6 = (bool)true;
    private bool logic_uScriptCon_CompareBool_False_6 = (bool)true;
    private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_9 = new uScriptCon_CompareBool();
    private bool logic_uScriptCon_CompareBool_Bool_9 = (bool)false;
    private bool logic_uScriptCon_CompareBool_True_9 = (bool)true;
    private bool logic_uScriptCon_CompareBool_False_9 = (bool)true;
    private uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_10 = new uScriptCon_CompareBool();
    private bool logic_uScriptCon_CompareBool_Bool_10 = (bool)false;
    private bool logic_uScriptCon_CompareBool_True_10 = (bool)true;
    private bool logic_uScriptCon_CompareBool_False_10 = (bool)true;
    /// <summary>
    /// Node 11 positions the up clip and node 18 the down clip; their inputs are refilled from the
    /// shared locals on every call.
    /// </summary>
    private uScriptAct_SetAnimationPosition logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_11 = new uScriptAct_SetAnimationPosition();
    UnityEngine.GameObject logic_uScriptAct_SetAnimationPosition_target_11 = default(UnityEngine.GameObject);
    System.String logic_uScriptAct_SetAnimationPosition_animationName_11 = "";
    System.Single logic_uScriptAct_SetAnimationPosition_normalizedPosition_11 = (float)0;
    /// <summary>
    /// Output fields of the GetAnimationState nodes are overwritten through the out arguments on
    /// each call.
    /// </summary>
    uScriptAct_GetAnimationState logic_uScriptAct_GetAnimationState_uScriptAct_GetAnimationState_12 = new uScriptAct_GetAnimationState();
    UnityEngine.GameObject logic_uScriptAct_GetAnimationState_target_12 = default(UnityEngine.GameObject);
    System.String logic_uScriptAct_GetAnimationState_animationName_12 = "";
    System.Single logic_uScriptAct_GetAnimationState_weight_12;
    System.Single logic_uScriptAct_GetAnimationState_normalizedPosition_12;
    System.Single logic_uScriptAct_GetAnimationState_animLength_12;
    System.Single logic_uScriptAct_GetAnimationState_speed_12;
    System.Int32 logic_uScriptAct_GetAnimationState_layer_12;
    UnityEngine.WrapMode logic_uScriptAct_GetAnimationState_wrapMode_12;
    bool logic_uScriptAct_GetAnimationState_Out_12 = (bool)true;
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_14 = new uScriptCon_CompareBool();
    bool logic_uScriptCon_CompareBool_Bool_14 = (bool)false;
    bool logic_uScriptCon_CompareBool_True_14 = (bool)true;
    bool logic_uScriptCon_CompareBool_False_14 = (bool)true;
    uScriptCon_CompareBool logic_uScriptCon_CompareBool_uScriptCon_CompareBool_15 = new uScriptCon_CompareBool();
    bool logic_uScriptCon_CompareBool_Bool_15 = (bool)false;
    bool logic_uScriptCon_CompareBool_True_15 = (bool)true;
    bool logic_uScriptCon_CompareBool_False_15 = (bool)true;
    /// <summary>
    /// StopAnimation keeps its declared AnimationName_16; only Target_16 is rebuilt on each call.
    /// </summary>
    uScriptAct_StopAnimation logic_uScriptAct_StopAnimation_uScriptAct_StopAnimation_16 = new uScriptAct_StopAnimation();
    UnityEngine.GameObject[] logic_uScriptAct_StopAnimation_Target_16 = new UnityEngine.GameObject[] {};
    System.String logic_uScriptAct_StopAnimation_AnimationName_16 = "";
    bool logic_uScriptAct_StopAnimation_Out_16 = true;
    uScriptAct_SetAnimationPosition logic_uScriptAct_SetAnimationPosition_uScriptAct_SetAnimationPosition_18 = new uScriptAct_SetAnimationPosition();
    UnityEngine.GameObject logic_uScriptAct_SetAnimationPosition_target_18 = default(UnityEngine.GameObject);
    System.String logic_uScriptAct_SetAnimationPosition_animationName_18 = "";
    System.Single logic_uScriptAct_SetAnimationPosition_normalizedPosition_18 = (float)0;
    uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_19 = new uScriptAct_PlayAnimation();
    UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_19 = new UnityEngine.GameObject[] {};
    System.String logic_uScriptAct_PlayAnimation_Animation_19 = "";
    /// <summary>
    /// Playback settings for the up clip, mirrored for node 21: speed factor 1, looping wrap mode,
    /// and StopOtherAnimations false.
    /// </summary>
    System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_19 = (float)1;
    UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_19 = UnityEngine.WrapMode.Loop;
    bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_19 = (bool)false;
    bool logic_uScriptAct_PlayAnimation_Out_19 = true;
    uScriptAct_PlayAnimation logic_uScriptAct_PlayAnimation_uScriptAct_PlayAnimation_21 = new uScriptAct_PlayAnimation();
    UnityEngine.GameObject[] logic_uScriptAct_PlayAnimation_Target_21 = new UnityEngine.GameObject[] {};
    System.String logic_uScriptAct_PlayAnimation_Animation_21 = "";
    System.Single logic_uScriptAct_PlayAnimation_SpeedFactor_21 = (float)1;
    UnityEngine.WrapMode logic_uScriptAct_PlayAnimation_AnimWrapMode_21 = UnityEngine.WrapMode.Loop;
    bool logic_uScriptAct_PlayAnimation_StopOtherAnimations_21 = (bool)false;
    bool logic_uScriptAct_PlayAnimation_Out_21 = true;
    uScriptAct_GetChildrenByName logic_uScriptAct_GetChildrenByName_uScriptAct_GetChildrenByName_22 = new uScriptAct_GetChildrenByName();
    UnityEngine.GameObject logic_uScriptAct_GetChildrenByName_Target_22 = default(UnityEngine.GameObject);
    /// <summary>
    /// Child name searched by Relay_In_22; it matches the name GameObject.Find uses in
    /// SyncUnityHooks.
    /// </summary>
    System.String logic_uScriptAct_GetChildrenByName_Name_22 = "stairs";
    uScriptAct_GetChildrenByName.SearchType logic_uScriptAct_GetChildrenByName_SearchMethod_22 = default(uScriptAct_GetChildrenByName.SearchType);
    System.Boolean logic_uScriptAct_GetChildrenByName_recursive_22 = (bool)false;
    UnityEngine.GameObject logic_uScriptAct_GetChildrenByName_FirstChild_22 = default(UnityEngine.GameObject);
    UnityEngine.GameObject[] logic_uScriptAct_GetChildrenByName_Children_22;
    System.Int32 logic_uScriptAct_GetChildrenByName_ChildrenCount_22 = (int)0;
    bool logic_uScriptAct_GetChildrenByName_Out_22 = true;
    bool logic_uScriptAct_GetChildrenByName_ChildrenFound_22 = true;
    bool logic_uScriptAct_GetChildrenByName_ChildrenNotFound_22 = true;
    /// <summary>
    /// Second state reader, for the down clip, driven from Relay_In_26.
    /// </summary>
    uScriptAct_GetAnimationState logic_uScriptAct_GetAnimationState_uScriptAct_GetAnimationState_26 = new uScriptAct_GetAnimationState();
    UnityEngine.GameObject logic_uScriptAct_GetAnimationState_target_26 = default(UnityEngine.GameObject);
    System.String logic_uScriptAct_GetAnimationState_animationName_26 = "";
    System.Single logic_uScriptAct_GetAnimationState_weight_26;
    System.Single logic_uScriptAct_GetAnimationState_normalizedPosition_26;
    System.Single logic_uScriptAct_GetAnimationState_animLength_26;
    System.Single logic_uScriptAct_GetAnimationState_speed_26;
    System.Int32 logic_uScriptAct_GetAnimationState_layer_26;
    UnityEngine.WrapMode logic_uScriptAct_GetAnimationState_wrapMode_26;
    bool logic_uScriptAct_GetAnimationState_Out_26 = true;
    #endregion
}
