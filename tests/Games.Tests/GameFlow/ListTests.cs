/*
 * Tests for GameFlow list actions and conditions: adding, inserting, setting, getting, removing,
 * sorting, resizing and clearing items, actions applied to each object in a list, and conditions
 * on content and count. The alias FlowList keeps GameFlow.List apart from the generic list of
 * System.Collections.Generic. NewList fills a list directly, outside any program, and Items reads
 * it back through GetItemFromList, so each test can set up a list, let a start program change it
 * with Play(), and compare the final contents in order.
 */
using System.Collections.Generic;
using System.Linq;
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;
using FlowList = GameFlow.List;

namespace Games.Tests.Flow
{
	public class ListTests
	{
		private static FlowList NewList(GameObject go, DataType dataType, params object[] items)
		{
			// dataType is set by field name before any item is added, so AddValue stores values of
			// that type.
			FlowList list = Add<FlowList>(go, "dataType", dataType);
			foreach (object item in items)
			{
				list.AddValue(item);
			}
			return list;
		}

		private static object[] Items(FlowList list)
		{
			// Adds a new Item variable component on each call; every item is copied into it and
			// boxed as it is read.
			Variable item = Var(list.gameObject, "Item", list.dataType);
			return Enumerable.Range(0, list.Count).Select(i =>
			{
				GetItemFromList.ExecuteWith(list, i, item);
				return item.GetValueAsObject();
			}).ToArray();
		}

		[Fact]
		public void ProgramFillsSortsAndReadsAList()
		{
			New();
			GameObject go = new GameObject("Scores");
			FlowList list = NewList(go, DataType.Integer);
			Variable first = Var(go, "First", DataType.Integer, -1);
			Variable index = Var(go, "Index", DataType.Integer, -1);
			go.AddComponent<OnStart>();
			foreach (int n in new[] { 5, 9, 2, 9 })
			{
				Add<AddItemToList>(go, "_list", list, "_intValue", n);
			}
			Add<RemoveItemFromList>(go, "_list", list, "_removal", RemoveItemFromList.RemovalType.FirstOccurrenceOf, "_intValue", 9);
			Add<InsertItemInList>(go, "_list", list, "_index", 1, "_intValue", 7);
			Add<SortList>(go, "_list", list, "_sortingType", SortList.SortingType.Descending);
			Add<GetFirstItemFromList>(go, "_list", list, "_output", first);
			Add<GetIndexOfItemInList>(go, "_list", list, "_intValue", 2, "_output", index);

			Play();
			// Trace: [5, 9, 2, 9] → remove first 9 → [5, 2, 9] → insert 7 at 1 → [5, 7, 2, 9] →
			// descending → [9, 7, 5, 2]; 2 sits at index 3.
			Assert.Equal(new object[] { 9, 7, 5, 2 }, Items(list));
			Assert.Equal(9, first.intValue);
			Assert.Equal(3, index.intValue);
		}

		public static IEnumerable<object[]> Values()
		{
			yield return new object[] { DataType.String, "abc" };
			yield return new object[] { DataType.Tag, "Player" };
			yield return new object[] { DataType.Integer, 42 };
			yield return new object[] { DataType.Layer, 8 };
			yield return new object[] { DataType.Float, 2.5f };
			yield return new object[] { DataType.Boolean, true };
			yield return new object[] { DataType.Toggle, true };
			yield return new object[] { DataType.Vector2, new Vector2(1, 2) };
			yield return new object[] { DataType.Vector3, new Vector3(1, 2, 3) };
			yield return new object[] { DataType.Rect, new Rect(1, 2, 3, 4) };
			yield return new object[] { DataType.Color, new Color(0.2f, 0.4f, 0.6f, 1) };
			yield return new object[] { DataType.Enum, Space.Self };
			// A null Object value is replaced by the holder object inside the test, because a
			// scene object cannot be made here.
			yield return new object[] { DataType.Object, null };
		}

		/// <summary>
		/// Each data type goes in through a value variable and comes out through the output, the
		/// index and the Contains condition; an out-of-range index leaves the output as it was.
		/// </summary>
		[Theory]
		[MemberData(nameof(Values))]
		public void EachDataTypeIsStoredAndReadBack(DataType dataType, object value)
		{
			New();
			GameObject go = new GameObject("Holder");
			value ??= go;
			FlowList list = NewList(go, dataType);
			// An Enum list also needs its concrete enum type.
			if (value is System.Enum)
			{
				list.type = value.GetType();
			}
			Variable input = Var(go, "In", dataType, value);
			Variable output = Var(go, "Out", dataType);
			Variable stale = Var(go, "Stale", dataType);
			Variable index = Var(go, "Index", DataType.Integer, -1);
			go.AddComponent<OnStart>();
			Add<AddItemToList>(go, "_list", list, "_valueVar", input);
			Add<AddItemToList>(go, "_list", list, "_valueVar", input);
			// Item 0 is overwritten with Out's still-default value: [v, v] becomes [default, v],
			// which is why the index of In is 1.
			Add<SetItemInList>(go, "_list", list, "_index", 0, "_valueVar", output);
			Add<GetItemFromList>(go, "_list", list, "_index", 1, "_output", output);
			// Index 2 is past the end, so Stale keeps the default of its type.
			Add<GetItemFromList>(go, "_list", list, "_index", 2, "_output", stale);
			Add<GetIndexOfItemInList>(go, "_list", list, "_valueVar", input, "_output", index);
			ListCondition contains = Add<ListCondition>(go, "_list", list, "_comparison", ListCondition.Comparison.Contains, "_valueVar", input);

			Play();
			Assert.Equal(value, output.GetValueAsObject());
			// The default is taken from a new variable of the same type rather than written out
			// for each type.
			Assert.Equal(Var(go, "Default", dataType).GetValueAsObject(), stale.GetValueAsObject());
			Assert.Equal(1, index.intValue);
			Assert.True(contains.Evaluate());
		}

		/// <summary>
		/// Set, remove and get ignore an index outside the list; insert takes any index into an
		/// empty list, and on a full one only the index of an item.
		/// </summary>
		[Theory]
		[InlineData(-1, new[] { 1, 2, 3 }, new[] { 1, 2, 3 })]
		[InlineData(3, new[] { 1, 2, 3 }, new[] { 1, 2, 3 })]
		[InlineData(0, new int[0], new[] { 7 })]
		[InlineData(2, new int[0], new[] { 7 })]
		public void IndexesOutsideTheListAreIgnored(int at, int[] items, int[] after)
		{
			New();
			GameObject go = new GameObject("Holder");
			FlowList list = NewList(go, DataType.Integer, items.Cast<object>().ToArray());
			Variable output = Var(go, "Out", DataType.Integer, -9);
			go.AddComponent<OnStart>();
			Add<SetItemInList>(go, "_list", list, "_index", at, "_intValue", 0);
			Add<RemoveItemFromList>(go, "_list", list, "_removal", RemoveItemFromList.RemovalType.ItemAt, "_index", at);
			Add<GetItemFromList>(go, "_list", list, "_index", at, "_output", output);
			Add<InsertItemInList>(go, "_list", list, "_index", at, "_intValue", 7);

			Play();
			Assert.Equal(after.Cast<object>(), Items(list));
			// Out was preset to −9, so any read from an out-of-range index would show up here.
			Assert.Equal(-9, output.intValue);
		}

		public static IEnumerable<object[]> Sorts()
		{
			// Columns: data type, descending, criterion cast to int, items, and expected order.
			yield return new object[] { DataType.Integer, false, 0, new object[] { 3, 1, 2 }, new object[] { 1, 2, 3 } };
			yield return new object[] { DataType.Integer, true, 0, new object[] { 3, 1, 2 }, new object[] { 3, 2, 1 } };
			yield return new object[] { DataType.String, false, 0, new object[] { "b", "c", "a" }, new object[] { "a", "b", "c" } };
			yield return new object[] { DataType.Float, true, 0, new object[] { 0.5f, 2.5f, 1.5f }, new object[] { 2.5f, 1.5f, 0.5f } };
			// false sorts before true.
			yield return new object[] { DataType.Boolean, false, 0, new object[] { true, false }, new object[] { false, true } };
			// Sorting descending by Y: y = 2 comes before y = 1 whatever X holds.
			yield return new object[] { DataType.Vector2, true, (int)SortList.Vector2Criterion.Y, new object[] { new Vector2(9, 1), new Vector2(0, 2) }, new object[] { new Vector2(0, 2), new Vector2(9, 1) } };
			// A criterion of several axes orders a pair only when every axis is larger.
			yield return new object[] { DataType.Vector3, false, (int)SortList.Vector3Criterion.XY, new object[] { new Vector3(3, 1, 0), new Vector3(1, 3, 0) }, new object[] { new Vector3(3, 1, 0), new Vector3(1, 3, 0) } };
			// (3, 3, 0) is larger than (1, 1, 5) on both X and Y, so ascending puts (1, 1, 5)
			// first; Z is not part of the criterion.
			yield return new object[] { DataType.Vector3, false, (int)SortList.Vector3Criterion.XY, new object[] { new Vector3(3, 3, 0), new Vector3(1, 1, 5) }, new object[] { new Vector3(1, 1, 5), new Vector3(3, 3, 0) } };
			yield return new object[] { DataType.Rect, true, (int)SortList.RectCriterion.Width, new object[] { new Rect(0, 0, 1, 1), new Rect(0, 0, 2, 1) }, new object[] { new Rect(0, 0, 2, 1), new Rect(0, 0, 1, 1) } };
			// By the green channel, red (g = 0) comes before green (g = 1).
			yield return new object[] { DataType.Color, false, (int)SortList.ColorCriterion.G, new object[] { Color.green, Color.red }, new object[] { Color.red, Color.green } };
		}

		[Theory]
		[MemberData(nameof(Sorts))]
		public void SortOrdersByTypeCriterionAndDirection(DataType dataType, bool descending, int criterion, object[] items, object[] sorted)
		{
			New();
			GameObject go = new GameObject("Holder");
			FlowList list = NewList(go, dataType, items);
			go.AddComponent<OnStart>();
			Add<SortList>(go, "_list", list, "_sortingType", descending ? SortList.SortingType.Descending : SortList.SortingType.Ascending, "_criterion", criterion);

			Play();
			Assert.Equal(sorted, Items(list));
		}

		[Theory]
		[InlineData(RemoveItemFromList.RemovalType.FirstOccurrenceOf, 1, new[] { 2, 1, 3, 1 })]
		[InlineData(RemoveItemFromList.RemovalType.AllOccurrencesOf, 1, new[] { 2, 3 })]
		[InlineData(RemoveItemFromList.RemovalType.AllOccurrencesOf, 4, new[] { 1, 2, 1, 3, 1 })]
		public void RemoveTakesTheFirstOrEveryOccurrence(RemoveItemFromList.RemovalType removal, int value, int[] after)
		{
			New();
			GameObject go = new GameObject("Holder");
			// The list is [1, 2, 1, 3, 1]; the value 4 does not occur, so removing all of it
			// leaves the list unchanged.
			FlowList list = NewList(go, DataType.Integer, 1, 2, 1, 3, 1);
			go.AddComponent<OnStart>();
			Add<RemoveItemFromList>(go, "_list", list, "_removal", removal, "_intValue", value);

			Play();
			Assert.Equal(after.Cast<object>(), Items(list));
		}

		[Theory]
		[InlineData(5, new[] { 1, 2, 3, 0, 0 })]
		[InlineData(1, new[] { 1 })]
		[InlineData(-2, new int[0])]
		public void ResizeAddsDefaultsOrDropsTheLastItems(int size, int[] after)
		{
			New();
			GameObject go = new GameObject("Holder");
			FlowList list = NewList(go, DataType.Integer, 1, 2, 3);
			go.AddComponent<OnStart>();
			Add<ResizeList>(go, "_list", list, "_size", size);

			Play();
			Assert.Equal(after.Cast<object>(), Items(list));
		}

		[Fact]
		public void ObjectListActionsReachEachObjectAndClearDropsTheDestroyed()
		{
			New();
			GameObject go = new GameObject("Holder");
			GameObject a = new GameObject("A");
			GameObject b = new GameObject("B");
			OnStart behaviour = b.AddComponent<OnStart>();
			// The list mixes game objects and a component (b's OnStart), so each action must
			// handle both kinds.
			FlowList list = NewList(go, DataType.Object, a, behaviour, b);
			FlowList numbers = NewList(go, DataType.Integer, 1, 2);
			go.AddComponent<OnStart>();
			Add<DeactivateGameObjectsInList>(go, "_list", list);
			Add<DisableBehavioursInList>(go, "_list", list);
			// With _enabledInEditor false, this action does not take effect when the program runs,
			// as the asserts after Play show; Execute below still runs it directly.
			ActivateGameObjectsInList activate = Add<ActivateGameObjectsInList>(go, "_list", list, "_enabledInEditor", false);
			// On this integer list, clearing with _onlyNulls set still empties it.
			Add<ClearList>(go, "_list", numbers, "_onlyNulls", true);

			Play();
			Assert.False(a.activeSelf);
			Assert.False(b.activeSelf);
			Assert.False(behaviour.enabled);
			Assert.Equal(0, numbers.Count);

			activate.Execute();
			Add<EnableComponentsInList>(go, "_list", list).Execute();
			Assert.True(a.activeSelf && b.activeSelf && behaviour.enabled);
			Object.DestroyImmediate(a);
			// After the immediate destroy, clearing only nulls drops the destroyed A and keeps B's
			// component and B in order.
			ClearList.Execute(list, true);
			Assert.Equal(new object[] { behaviour, b }, Items(list));
		}

		[Theory]
		[InlineData(0, true, false, false, true, false)]
		[InlineData(2, false, true, true, false, true)]
		public void ListConditionsCompareContentAndCount(int count, bool empty, bool notEmpty, bool contains, bool doesNotContain, bool moreThanOne)
		{
			New();
			GameObject go = new GameObject("Holder");
			// count 0 gives an empty list; count 2 gives ["a", "b"].
			FlowList list = NewList(go, DataType.String, new[] { "a", "b" }.Take(count).ToArray());
			bool Is(ListCondition.Comparison comparison)
			{
				// Each call adds a new condition that compares against "b".
				return Add<ListCondition>(go, "_list", list, "_comparison", comparison, "_stringValue", "b").Evaluate();
			}

			Assert.Equal(empty, Is(ListCondition.Comparison.IsEmpty));
			Assert.Equal(notEmpty, Is(ListCondition.Comparison.IsNotEmpty));
			Assert.Equal(contains, Is(ListCondition.Comparison.Contains));
			Assert.Equal(doesNotContain, Is(ListCondition.Comparison.DoesNotContain));
			Assert.Equal(moreThanOne, Add<ListCountCondition>(go, "_list", list, "_comparison", ListCountCondition.Comparison.IsGreaterThan, "_intValue", 1).Evaluate());
			// A condition with no list set reports false even for DoesNotContain.
			Assert.False(Add<ListCondition>(go, "_comparison", ListCondition.Comparison.DoesNotContain).Evaluate());
		}
	}
}
