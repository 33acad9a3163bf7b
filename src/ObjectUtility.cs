using System.Reflection;

public class ObjectUtility
{
	/// <summary>
	/// True when obj has the property name and, for an optional protobuf field (one with a
	/// nameSpecified property), the value was set.
	/// </summary>
	public static bool ContainProperty(object obj, string name)
	{
		if (obj == null || obj.GetType().GetProperty(name) == null)
		{
			return false;
		}
		PropertyInfo specified = obj.GetType().GetProperty(name + "Specified");
		return specified == null || (bool)specified.GetValue(obj);
	}
}
