namespace GameFlow
{
	/// <summary>
	/// A variable whose value the plug-in supplies. Its id is its built-in name, so it can be
	/// expanded in texts as <c>#{name}</c>.
	/// </summary>
	public abstract class BuiltinVariable : Variable
	{
		public abstract string GetVariableId();

		public override string GetDefaultId()
		{
			return GetVariableId();
		}

		protected override void OnReset()
		{
			dataType = GetVariableType().ToDataType();
			base.OnReset();
		}
	}
}
