/*
 * Sorts a GameFlow List in place by swapping its items. Execute picks a helper from the list's
 * data type. Each helper visits every pair i<j and calls SwapValues when the pair is out of order.
 * Vector, rect and color lists are compared by a criterion that is stored as a plain int and cast
 * to the enum matching the data type. A null list and Object lists are left unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


namespace GameFlow
{
	/// <summary>
	/// es@Ordena los elementos de la lista (@GameFlow{List}) especificada.
	/// en@Sorts the items in the specified @GameFlow{List}.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Sort List")]
	[Help("es", "Ordena los elementos de la lista (@GameFlow{List}) especificada.", null)]
	[Help("en", "Sorts the items in the specified @GameFlow{List}.", null)]
	public class SortList : ListAction
	{
		public enum SortingType
		{
			Ascending,
			Descending
		}

		public enum Vector2Criterion
		{
			XY,
			X,
			Y
		}

		public enum Vector3Criterion
		{
			XYZ,
			XY,
			XZ,
			YZ,
			X,
			Y,
			Z
		}

		public enum RectCriterion
		{
			PositionSize,
			Position,
			Size,
			X,
			Y,
			Width,
			Height
		}

		public enum ColorCriterion
		{
			RGBA,
			RGB,
			R,
			G,
			B,
			A
		}
		
		[SerializeField] private SortingType _sortingType;
		/// <summary>
		/// Kept as an int so one field can serve every criterion enum; the value 1, for example,
		/// means X for Vector2, XY for Vector3, Position for Rect and RGB for Color.
		/// </summary>
		[SerializeField] private int _criterion;
		

		public override void Execute() 
		{
			Execute(GetList(), _sortingType == SortingType.Descending, _criterion);
		}

		
		/// <summary>
		/// Integer-backed types (Boolean, Enum, Toggle, Layer) share the integer sort, and Tag
		/// shares the string sort. Data types not listed fall through with no change.
		/// </summary>
		public static void Execute(List list, bool desc, int criterion) 
		{
			// An empty list is fine too, since every helper's loops then run zero times.
			if (list == null) return;

			switch (list.dataType) {
			case DataType.String:
			case DataType.Tag:
				SortString(list, desc);
				break;
			case DataType.Integer:
			case DataType.Boolean:
			case DataType.Enum:
			case DataType.Toggle:
			case DataType.Layer:
				SortInteger(list, desc);
				break;
			case DataType.Float:
				SortFloat(list, desc);
				break;
			case DataType.Vector2:
				SortVector2(list, desc, (Vector2Criterion)criterion);
				break;
			case DataType.Vector3:
				SortVector3(list, desc, (Vector3Criterion)criterion);
				break;
			case DataType.Rect:
				SortRect(list, desc, (RectCriterion)criterion);
				break;
			case DataType.Color:
				SortColor(list, desc, (ColorCriterion)criterion);
				break;
			// Objects have no comparison here, so they keep their current order.
			case DataType.Object:
				break;
			}
		}

		
		private static void SortString(List list, bool desc)
		{
			// rev is the CompareTo result that marks a pair as out of order: 1 when ascending, -1
			// when descending.
			int rev = desc ? -1 : 1;
			
			for (int i  = 0; i < list.Count; ++i) {
				for (int j = i + 1; j < list.Count; ++j) {
					// Swaps only when CompareTo returns exactly rev, so equal items never move.
					if (list.GetStringAt(i).CompareTo(list.GetStringAt(j)) == rev) {
						list.SwapValues(i,j);
					}
				}
			}
		}


		private static void SortInteger(List list, bool desc)
		{
			int rev = desc ? -1 : 1;
			
			for (int i  = 0; i < list.Count; ++i) {
				for (int j = i + 1; j < list.Count; ++j) {
					// For ints 3,1,2 ascending: at i=0, 3 vs 1 gives 1 and swaps to 1,3,2; then 1
					// vs 2 gives -1 and stays. At i=1, 3 vs 2 swaps, giving 1,2,3.
					if (list.GetIntAt(i).CompareTo(list.GetIntAt(j)) == rev) {
						list.SwapValues(i,j);
					}
				}
			}
		}
		
		
		private static void SortFloat(List list, bool desc)
		{
			int rev = desc ? -1 : 1;
			
			for (int i  = 0; i < list.Count; ++i) {
				for (int j = i + 1; j < list.Count; ++j) {
					if (list.GetFloatAt(i).CompareTo(list.GetFloatAt(j)) == rev) {
						list.SwapValues(i,j);
					}
				}
			}
		}
		
		
		private static void SortVector2(List list, bool desc, Vector2Criterion criterion)
		{
			for (int i = 0; i < list.Count; ++i)
				for (int j = i + 1; j < list.Count; ++j) {
					// Both items are read again on every inner pass, because an earlier swap may
					// have changed what is stored at i.
					Vector2 v = list.GetVector2At(i);
					Vector2 w = list.GetVector2At(j);
					
					bool cond = false;
		
					switch (criterion) {
					case Vector2Criterion.XY:
						// XY treats the first item as greater only when both x and y are greater,
						// so ascending never swaps (2,0) and (1,5).
						cond = v.x > w.x && v.y > w.y;
						break;
					
					case Vector2Criterion.X:
						cond = v.x > w.x;
						break;
						
					case Vector2Criterion.Y:
						cond = v.y > w.y;
						break;
					}
					
					// Descending negates the test, so a pair swaps whenever the first item is not
					// greater under the criterion, and that includes equal items.
					cond = desc ? !cond : cond;
					if (cond) {
						list.SwapValues(i,j);
					}
				}
		}
		
		
		private static void SortVector3(List list, bool desc, Vector3Criterion criterion)
		{
			for (int i = 0; i < list.Count; ++i)
				for (int j = i + 1; j < list.Count; ++j) {
					Vector3 v = list.GetVector3At(i);
					Vector3 w = list.GetVector3At(j);
					
					bool cond = false;
		
					switch (criterion) {
					case Vector3Criterion.XYZ:
						// Multi-axis criteria need every listed component to be strictly greater,
						// while single-axis ones compare just that axis.
						cond = v.x > w.x && v.y > w.y && v.z > w.z;
						break;
					
					case Vector3Criterion.XY:
						cond = v.x > w.x && v.y > w.y;
						break;
						
					case Vector3Criterion.XZ:
						cond = v.x > w.x && v.z > w.z;
						break;
						
					case Vector3Criterion.YZ:
						cond = v.y > w.y && v.z > w.z;
						break;

					case Vector3Criterion.X:
						cond = v.x > w.x;
						break;
						
					case Vector3Criterion.Y:
						cond = v.y > w.y;
						break;
						
					case Vector3Criterion.Z:
						cond = v.z > w.z;
						break;
					}
					
					cond = desc ? !cond : cond;
					if (cond) {
						list.SwapValues(i,j);
					}
				}
		}
		
		
		private static void SortRect(List list, bool desc, RectCriterion criterion)
		{
			for (int i = 0; i < list.Count; ++i)
				for (int j = i + 1; j < list.Count; ++j) {
					Rect v = list.GetRectAt(i);
					Rect w = list.GetRectAt(j);
					
					bool cond = false;
		
					switch (criterion) {
					case RectCriterion.PositionSize:
						// PositionSize counts the first rect as greater only if its x, y, width
						// and height are all greater.
						cond = v.x > w.x && v.y > w.y && v.width > w.width && v.height > w.height;
						break;
					
					case RectCriterion.Position:
						cond = v.x > w.x && v.y > w.y;
						break;
						
					case RectCriterion.Size:
						cond = v.width > w.width && v.height > w.height;
						break;

					case RectCriterion.X:
						cond = v.x > w.x;
						break;
						
					case RectCriterion.Y:
						cond = v.y > w.y;
						break;
						
					case RectCriterion.Width:
						cond = v.width > w.width;
						break;
						
					case RectCriterion.Height:
						cond = v.height > w.height;
						break;
					}
					
					cond = desc ? !cond : cond;
					if (cond) {
						list.SwapValues(i,j);
					}
				}
		}
		
		
		private static void SortColor(List list, bool desc, ColorCriterion criterion)
		{
			for (int i = 0; i < list.Count; ++i)
				for (int j = i + 1; j < list.Count; ++j) {
					Color v = list.GetColorAt(i);
					Color w = list.GetColorAt(j);
					
					bool cond = false;
		
					switch (criterion) {
					case ColorCriterion.RGBA:
						// RGBA also requires alpha to be greater, while RGB ignores alpha.
						cond = v.r > w.r && v.g > w.g && v.b > w.b && v.a > w.a;
						break;
					
					case ColorCriterion.RGB:
						cond = v.r > w.r && v.g > w.g && v.b > w.b;
						break;

					case ColorCriterion.R:
						cond = v.r > w.r;
						break;
						
					case ColorCriterion.G:
						cond = v.g > w.g;
						break;
						
					case ColorCriterion.B:
						cond = v.b > w.b;
						break;
						
					case ColorCriterion.A:
						cond = v.a > w.a;
						break;
					}
					
					cond = desc ? !cond : cond;
					if (cond) {
						list.SwapValues(i,j);
					}
				}
		}
	}
}
