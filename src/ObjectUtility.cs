using System.Reflection;

public class ObjectUtility
{
	/// <summary>
	/// True when obj has the property name and, for an optional protobuf field (one with a
	/// nameSpecified property or a ShouldSerializename method), the value was set.
	/// </summary>
	public static bool ContainProperty(object obj, string name)
	{
		if (obj == null || obj.GetType().GetProperty(name) == null)
		{
			return false;
		}
		PropertyInfo specified = obj.GetType().GetProperty(name + "Specified");
		if (specified != null)
		{
			return (bool)specified.GetValue(obj);
		}
		MethodInfo shouldSerialize = obj.GetType().GetMethod("ShouldSerialize" + name, System.Type.EmptyTypes);
		return shouldSerialize == null || (bool)shouldSerialize.Invoke(obj, null);
	}
}
