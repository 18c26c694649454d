using System;
using System.Collections.Generic;
using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Ejecuta repetidamente las acciones contenidas mientras las condiciones se cumplan.
	/// en@Executes the contained actions repeately while the conditions are met.
	/// </summary>
	[AddComponentMenu("GameFlow/Flow Control/While")]
	[Help("en", "Executes the contained actions repeately while the conditions are met.", null)]
	[Help("es", "Ejecuta repetidamente las acciones contenidas mientras las condiciones se cumplan.", null)]
	public class While : Conditional
	{
		bool _finished;


		public While()
		{
		}
		
		
		public override void FirstStep()
		{
			// Conditions are checked before the first pass, so with false conditions the body
			// never runs.
			_finished = !Evaluate(false);		// if condition fails, terminate before starting
			
			if (!_finished) {
				// set first enabled action as current
				sequence.FirstEnabledAction();
				Step();
			}
		}

		
		public override void Step()
		{
			// Does nothing while the editor is paused, so no state moves forward.
			if (Environment.IsEditorPaused()) return;

			// If current sequence is finished, reevaluate condition
			if (!_finished && sequence.Finished()) {
				_finished = !Evaluate(false);		// update _finished
				if (!_finished) {
					sequence.FirstEnabledAction();		// start over sequence execution
				}
			}
			
			if (_finished) return;
				
			// Get next enabled action to execute
			Action action = sequence.GetCurrentAction();
			if (action != null && action.enabledInEditor) {
				// first action in sequence was already enabled
				sequence.ExecuteCurrentAction();
			}
			else {
				// Skip disabled actions
				sequence.NextEnabledAction();
				
				// Execute next enabled action
				action = sequence.GetCurrentAction();
				if (action != null) {
					sequence.ExecuteCurrentAction();
				}
			}
			
			// Give action executor a chance to work with this action.
			// This solves the yield problem for:
			//		-> instant actions (do not require frame time to complete)
			//		-> yieldable actions that finished synchronously after ActionExecutor.DoesActionYield 
			if (action != null && ActionExecutor.DoesActionYield(action)) {
				ActionExecutor.Yield(action);
				CheckFinished();
				sequence.NextEnabledAction();
			}
			else {
				// Actions that finish at once run back-to-back within one Step until one yields or
				// the sequence ends.
				while (!_finished && action != null && ActionExecutor.IsActionFinished(action)) {
					sequence.NextEnabledAction();
			
					action = sequence.GetCurrentAction();
					if (action != null && action.enabledInEditor) {
						sequence.ExecuteCurrentAction();
						if (ActionExecutor.DoesActionYield(action)) {
							ActionExecutor.Yield(action);
							CheckFinished();
							sequence.NextEnabledAction();
							// Returns right away so the yielding action gets its frame before
							// anything else runs.
							return;
						}
					}
				}
				CheckFinished();
			}
		}


		/// <summary>
		/// Repeats the end-of-pass condition check so a pass that ends inside Step starts over
		/// without waiting a frame.
		/// </summary>
		void CheckFinished()
		{
			if (!_finished && sequence.Finished()) {
				_finished = !Evaluate(false);
				if (!_finished) {
					sequence.FirstEnabledAction();
				}
			}
		}
		

 		public override bool Finished()
	 	{
			return _finished;
		}
 

		public override void Break()
		{
			// Ends the loop at once; the condition is not checked again.
			_finished = true;
		}

		
		public override List<Block> GetBlocks()
		{
			// Actions from the first group come first, then the conditions.
			var list = new List<Block>(GetActions(0).ToArray());
			list.AddRange(GetConditions().ToArray());
			return list;
		}
	}
}
