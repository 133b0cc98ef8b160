/*
 * Sets a non-public instance field by name, looked up on the object's runtime type.
 */
using System;
using System.Reflection;

public static class ReflectionUtil
{

	public static void SetPrivateFiled(object anObject, string fieldName, object value)
	{
		Type type = anObject.GetType();
		FieldInfo field = type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Instance);
		field.SetValue(anObject, value);
	}
}
