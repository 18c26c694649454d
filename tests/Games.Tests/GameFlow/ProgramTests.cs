using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class ProgramTests
	{
		[Fact]
		public void OnStartProgramRunsItsActionsInOrder()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable score = Var(go, "Score", DataType.Integer, 1);
			OnStart program = go.AddComponent<OnStart>();
			Add<MultiplyVariableValue>(go, "_variable", score, "_intValue", 10);
			Add<IncrementVariableValue>(go, "_variable", score, "_intValue", 5);
			Assert.Equal(2, program.GetActions().Count);

			Play();
			Assert.Equal(15, score.intValue);
			Assert.True(program.finished);
		}
	}
}
