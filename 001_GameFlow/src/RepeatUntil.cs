/// @file RepeatUntil
/// Repeats the enclosed actions until a set of tests proves true.

namespace GameFlow {

using System.Collections.Generic;
using UnityEngine;

/// Executes the contained actions repeately until the conditions are met.
[AddComponentMenu("GameFlow/Flow Control/Repeat Until")]
[GameFlow.Help("en", "Executes the contained actions repeately until the conditions are met.")]
[GameFlow.Help("es", "Ejecuta las acciones contenidas repetidamente hasta cumplir unas condiciones.")]
public class RepeatUntil: Conditional {

    #pragma warning disable 0414
    [SerializeField]
    bool _untilFoldout = true; // keeps track of the foldout state in the editor
    #pragma warning restore 0414

    bool _finished;

    /// <summary>
    /// The first step resets the finished flag, rewinds to the first enabled action and runs one
    /// step straight away.
    /// </summary>
    public override void FirstStep() {
        _finished = false;
        sequence.FirstEnabledAction();
        Step();
    }

    public override void Execute() {
        // While the editor is paused nothing advances, so no action runs twice in one paused
        // frame.
        if (Environment.IsEditorPaused()) {
            return;
        }

        // sequence is finished, check if we need to restart
        if (!_finished && sequence.Finished()) {
            _finished = Evaluate(true);

            // should we start the sequence again?
            if (!_finished) {
                sequence.FirstEnabledAction();
            }
        }

        if (_finished) {
            return;
        }

        // if the current action is enabled, execute it, otherwise proceed to the next enabled action
        var current = sequence.GetCurrentAction();
        if (current != null && current.enabledInEditor) {
            sequence.ExecuteCurrentAction();
        } else {
            sequence.NextEnabledAction();
            current = sequence.GetCurrentAction();

            if (current != null) {
                sequence.ExecuteCurrentAction();
            }

        }

        // check if the action is yielding for a new action and if so, get outta dodge
        if (current != null && ActionExecutor.DoesActionYield(current)) {
            ActionExecutor.Yield(current);
            CheckFinished();
            sequence.NextEnabledAction();
            return;
        }

        // iterate through all the actions starting in the current one that are finished until we find an unfinished one
        while (!_finished && current != null && current.Finished()) {
            // step to the next action
            sequence.NextEnabledAction();
            current = sequence.GetCurrentAction();

            // if its enabled, execute it until it says its done
            if (current != null && current.enabledInEditor) {
                // execute the next action
                sequence.ExecuteCurrentAction();

                // if the action is yielding for a new action, break loop and get outta dodge
                if (ActionExecutor.DoesActionYield(current)) {
                    ActionExecutor.Yield(current);
                    CheckFinished();
                    sequence.NextEnabledAction();
                    return;
                }
            }
        }

        CheckFinished();
    }

    /// <summary>
    /// Sharing this check keeps every exit path restarting the sequence in the same way when the
    /// conditions are still false.
    /// </summary>
    void CheckFinished() {
        if (sequence.Finished() && !_finished) {
            _finished = Evaluate(true);

            // should we start the sequence again?
            if (!_finished) {
                sequence.FirstEnabledAction();
            }
        }
    }

    public override bool Finished() {
        return _finished;
    }

    /// <summary>
    /// Break ends the loop without checking the conditions.
    /// </summary>
    public override void Break() {
        _finished = true;
    }

    public override List<Block> GetBlocks() {
        // The action blocks come first and the condition blocks follow them.
        var myList = new List<Block>(GetActions(0).ToArray());
        myList.AddRange(GetConditions().ToArray());
        return myList;
    }

}

}
