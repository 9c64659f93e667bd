// Stand-in IDE (Visual Studio 2003/2005 for its add-ins): how its plain model classes are handed to
// an add-in as the IDE's automation interfaces (EnvDTE, CommandBars, Office command bars). Each
// model object gets one transparent proxy; a call on an interface member runs the model's public
// member of the same name (property accessors, indexers as get_Item, events as add_/remove_).
// Model objects it returns are handed out as their proxies, enums are passed by value, and a member
// the model lacks throws NotImplementedException naming it.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VSHost
{
	/// <summary>
	/// A model object of the stand-in IDE, handed to add-ins as the interfaces it names.
	/// </summary>
	public abstract class AutomationObject
	{
		object proxy;

		/// <summary>
		/// The interfaces this object stands for; the first is the one its proxy reports as its type
		/// (late binding looks up members there).
		/// </summary>
		protected abstract Type[] AutomationTypes { get; }

		/// <summary>The object as an add-in sees it.</summary>
		public object Proxy
		{
			get
			{
				if (proxy == null)
					proxy = new AutomationProxy(this, AutomationTypes[0]).GetTransparentProxy();
				return proxy;
			}
		}

		/// <summary>
		/// A proxy of its own for this object. Late binding looks up members on the type a proxy was
		/// last cast to, so an object reached both ways is handed out afresh each time.
		/// </summary>
		public object NewProxy()
		{
			return new AutomationProxy(this, AutomationTypes[0]).GetTransparentProxy();
		}

		internal bool CanCastTo(Type type)
		{
			foreach (Type t in AutomationTypes)
				if (type.IsAssignableFrom(t))
					return true;
			return false;
		}

		/// <summary>The model object behind a proxy handed out earlier, or the value itself.</summary>
		public static object Unwrap(object value)
		{
			if (value != null && RemotingServices.IsTransparentProxy(value))
			{
				AutomationProxy real = RemotingServices.GetRealProxy(value) as AutomationProxy;
				if (real != null)
					return real.Target;
			}
			return value;
		}
	}

	/// <summary>
	/// Forwards the calls made on an automation interface to its model object by member name.
	/// </summary>
	class AutomationProxy : RealProxy, IRemotingTypeInfo
	{
		public readonly AutomationObject Target;

		public AutomationProxy(AutomationObject target, Type type)
			: base(type)
		{
			Target = target;
		}

		public string TypeName
		{
			get { return GetProxiedType().FullName; }
			set { }
		}

		public bool CanCastTo(Type fromType, object o)
		{
			return Target.CanCastTo(fromType);
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			MethodInfo called = (MethodInfo)call.MethodBase;
			try
			{
				object result = Dispatch(Target, called, call.Args);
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

		static object Dispatch(object target, MethodInfo called, object[] args)
		{
			if (called.DeclaringType == typeof(object))
				return called.Invoke(target, args);

			MethodInfo method = null;
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				if (m.Name == called.Name && m.GetParameters().Length == args.Length)
				{
					method = m;
					break;
				}
			}
			if (method == null)
				throw new NotImplementedException("The stand-in IDE has no " + called.DeclaringType.Name + "." + called.Name + ".");

			ParameterInfo[] parameters = method.GetParameters();
			object[] passed = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
				passed[i] = ToModel(args[i], parameters[i].ParameterType);

			return ToAutomation(method.Invoke(target, passed), called.ReturnType);
		}

		static object ToModel(object value, Type type)
		{
			value = AutomationObject.Unwrap(value);
			// An optional argument left out (Missing) reaches the model as null.
			if (value == Missing.Value)
				return null;
			if (value is Enum && (type == typeof(object) || !type.IsInstanceOfType(value)))
				return Convert.ToInt32(value);
			return value;
		}

		internal static object ToAutomation(object value, Type type)
		{
			AutomationObject model = value as AutomationObject;
			if (model != null)
				return model.Proxy;
			if (type.IsEnum && value != null)
				return Enum.ToObject(type, value);
			IEnumerator items = value as IEnumerator;
			if (items != null && !(items is AutomationEnumerator))
				return new AutomationEnumerator(items);
			return value;
		}
	}

	/// <summary>
	/// Hands out the items of a model collection as their proxies.
	/// </summary>
	class AutomationEnumerator : IEnumerator
	{
		readonly IEnumerator items;

		public AutomationEnumerator(IEnumerator items)
		{
			this.items = items;
		}

		public object Current
		{
			get { return AutomationProxy.ToAutomation(items.Current, typeof(object)); }
		}

		public bool MoveNext()
		{
			return items.MoveNext();
		}

		public void Reset()
		{
			items.Reset();
		}
	}
}
