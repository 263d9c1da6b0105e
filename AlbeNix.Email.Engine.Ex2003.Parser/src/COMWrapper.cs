using System;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace QuariTo.AlbeNix.Email.Engine
{
	/// <summary>
	/// Late binding to a COM class through an interface that carries its ProgId
	/// (ComProgIdAttribute): calls go to the members of the same name on the object, and returned
	/// objects are wrapped again when the interface declares an interface type.
	/// </summary>
	public class COMWrapper : RealProxy
	{
		private readonly object _target;

		private COMWrapper(object target, Type interfaceType) : base(interfaceType)
		{
			_target = target;
		}

		public static object CreateInstance(Type interfaceType)
		{
			ComProgIdAttribute progId = ComProgIdAttribute.GetAttribute(interfaceType);
			if (progId == null)
				throw new ArgumentException("No ComProgId on " + interfaceType.FullName);
			Type type = Type.GetTypeFromProgID(progId.Value);
			if (type == null)
				foreach (Assembly assembly in new Assembly[] { typeof(ADODB.Stream).Assembly, typeof(CDO.Message).Assembly })
					type = type ?? assembly.GetType(progId.Value);
			if (type == null)
				throw new TypeLoadException("COM class not registered: " + progId.Value);
			return Wrap(Activator.CreateInstance(type), interfaceType);
		}

		public static object Wrap(object target, Type interfaceType)
		{
			if (target == null || !interfaceType.IsInterface || interfaceType.IsInstanceOfType(target))
				return target;
			return new COMWrapper(target, interfaceType).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			MethodInfo method = (MethodInfo)call.MethodBase;
			if (method.Name == "Dispose")
				return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
			object[] args = call.Args;
			for (int i = 0; i < args.Length; i++)
				if (args[i] != null && System.Runtime.Remoting.RemotingServices.IsTransparentProxy(args[i]))
					args[i] = ((COMWrapper)System.Runtime.Remoting.RemotingServices.GetRealProxy(args[i]))._target;
			try
			{
				string name = method.Name.StartsWith("get_") || method.Name.StartsWith("set_") ? method.Name.Substring(4) : method.Name;
				BindingFlags flags = method.Name.StartsWith("get_") ? BindingFlags.GetProperty
					: method.Name.StartsWith("set_") ? BindingFlags.SetProperty : BindingFlags.InvokeMethod;
				if (flags == BindingFlags.SetProperty)
				{
					PropertyInfo property = _target.GetType().GetProperty(name);
					if (property != null)
						args[args.Length - 1] = ChangeType(args[args.Length - 1], property.PropertyType);
				}
				object result = _target.GetType().InvokeMember(name, flags | BindingFlags.Public | BindingFlags.Instance, null, _target, args);
				result = method.ReturnType.IsInterface ? Wrap(result, method.ReturnType) : ChangeType(result, method.ReturnType);
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
			catch (TargetInvocationException e)
			{
				return new ReturnMessage(e.InnerException, call);
			}
			catch (Exception e)
			{
				return new ReturnMessage(e, call);
			}
		}

		private static object ChangeType(object value, Type type)
		{
			if (value == null || type == typeof(void) || type.IsInstanceOfType(value))
				return value;
			return type.IsEnum ? Enum.ToObject(type, Convert.ToInt32(value)) : Convert.ChangeType(value, type);
		}
	}
}
