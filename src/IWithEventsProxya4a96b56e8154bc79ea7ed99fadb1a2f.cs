/*
 * Exposes a FakeWithEvents object through the IWithEvents interface and sends each subscribe or
 * unsubscribe on its Foo event through an array of interceptors. Each event accessor puts the
 * handler into a one-element argument array and builds a nested invocation object that holds the
 * target, the interceptors, and cached MethodInfo for both the target's accessor and the
 * interface's accessor. It then calls Proceed on that invocation. The nested InvokeMethodOnTarget
 * does the real += or -= on the target. The static constructor fills the reflection caches before
 * any instance exists, and serialization writes a replacement object-reference type in place of
 * the proxy.
 */
using System;
using Castle.Core.Interceptor;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Castle.DynamicProxy;
using Castle.DynamicProxy.Tests;

[System.Xml.Serialization.XmlIncludeAttribute(typeof(RhinoMocksTestCase.IWithEvents))][Serializable()]
public class IWithEventsProxya4a96b56e8154bc79ea7ed99fadb1a2f : RhinoMocksTestCase.IWithEvents, System.Runtime.Serialization.ISerializable, IProxyTargetAccessor {
	/// <summary>
	/// Interceptors handed to every invocation this proxy builds; set once by the constructor.
	/// </summary>
	[XmlIgnore()] public IInterceptor[] __interceptors;
	[XmlIgnore()] public RhinoMocksTestCase.FakeWithEvents __target;
	/// <summary>
	/// Reflection handles filled by the static constructor; the Foo accessors use tokenCache1,
	/// tokenCache2, tokenCache8 and tokenCache9.
	/// </summary>
	public static System.Reflection.MethodInfo tokenCache1;
	public static System.Reflection.MethodInfo tokenCache2;
	public static System.Reflection.MethodInfo tokenCache3;
	public static System.Reflection.MethodInfo tokenCache4;
	public static System.Reflection.MethodInfo tokenCache5;
	public static System.Reflection.MethodInfo tokenCache6;
	public static System.Reflection.MethodInfo tokenCache7;
	public static System.Type typeTokenCache;
	public static System.Reflection.MethodInfo tokenCache8;
	public static System.Reflection.MethodInfo tokenCache9;
	/// <summary>
	/// Returns the wrapped target for callers that reach it through IProxyTargetAccessor.
	/// </summary>
	public virtual object DynProxyGetTarget() {
		return __target;
	}
/// <summary>
/// Runs once per type before first use; GetMethod returns null when no match is found, so a renamed
/// accessor would leave its cache null.
/// </summary>
static IWithEventsProxya4a96b56e8154bc79ea7ed99fadb1a2f() {
	tokenCache1 = typeof(RhinoMocksTestCase.FakeWithEvents).GetMethod("add_Foo", new System.Type[]{typeof(System.EventHandler)});
	tokenCache2 = typeof(RhinoMocksTestCase.FakeWithEvents).GetMethod("remove_Foo", new System.Type[]{typeof(System.EventHandler)});
	// NonPublic is included so a non-public method can be found; the empty type array selects the
	// parameterless overload.
	tokenCache3 = typeof(RhinoMocksTestCase.FakeWithEvents).GetMethod("MethodToGetAroundFooNotUsedError", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new System.Type[]{}, null);
	tokenCache4 = typeof(object).GetMethod("GetType", new System.Type[]{});
	tokenCache5 = typeof(object).GetMethod("ToString", new System.Type[]{});
	tokenCache6 = typeof(object).GetMethod("Equals", new System.Type[]{typeof(object)});
	tokenCache7 = typeof(object).GetMethod("GetHashCode", new System.Type[]{});
	typeTokenCache = typeof(RhinoMocksTestCase.FakeWithEvents);
	// The interface accessors are looked up separately because each invocation carries both the
	// interface method and the target's implementation.
	tokenCache8 = typeof(RhinoMocksTestCase.IWithEvents).GetMethod("add_Foo", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new System.Type[]{typeof(System.EventHandler)}, null);
	tokenCache9 = typeof(RhinoMocksTestCase.IWithEvents).GetMethod("remove_Foo", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, new System.Type[]{typeof(System.EventHandler)}, null);
}
	public IWithEventsProxya4a96b56e8154bc79ea7ed99fadb1a2f(IInterceptor[] interceptors, RhinoMocksTestCase.FakeWithEvents target) {
		this.__interceptors = interceptors;
		this.__target = target;
	}
	public virtual event System.EventHandler Foo {
		add {
			IWithEventsProxya4a96b56e8154bc79ea7ed99fadb1a2f.Invocationadd_Foo_1 invocationInvocationadd_Foo_1;
			object[] arguments;
			// The handler is argument 0, which InvokeMethodOnTarget reads back with
			// GetArgumentValue(0).
			arguments = new object[1];
			arguments[0] = value;
			// Order is target, interceptors, target type, target method, interface method,
			// arguments, proxy; the invocation constructor reorders these for its base call.
			invocationInvocationadd_Foo_1 = new IWithEventsProxya4a96b56e8154bc79ea7ed99fadb1a2f.Invocationadd_Foo_1(__target, __interceptors, typeTokenCache, tokenCache1, tokenCache8, arguments, this);
			// Without Proceed the handler is never passed on toward the interceptors or the
			// target.
			invocationInvocationadd_Foo_1.Proceed();
		}
		remove {
			IWithEventsProxya4a96b56e8154bc79ea7ed99fadb1a2f.Invocationremove_Foo_2 invocationInvocationremove_Foo_2;
			object[] arguments;
			arguments = new object[1];
			arguments[0] = value;
			// Mirrors add, pairing the target's remove_Foo (tokenCache2) with the interface's
			// (tokenCache9).
			invocationInvocationremove_Foo_2 = new IWithEventsProxya4a96b56e8154bc79ea7ed99fadb1a2f.Invocationremove_Foo_2(__target, __interceptors, typeTokenCache, tokenCache2, tokenCache9, arguments, this);
			invocationInvocationremove_Foo_2.Proceed();
		}
	}
	public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
		// SetType makes deserialization build the named reference type instead of this class;
		// throwOnError is true, so an unresolvable name throws here.
		info.SetType(Type.GetType("Castle.DynamicProxy.Serialization.ProxyObjectReference, Castle.DynamicProxy2, Version=2.0.0.1, Culture=neutral, PublicKeyToken=407dd0808d44fbdc", true, false));
		info.AddValue("__interceptors", this.__interceptors);
		string[] interfaces;
		// An empty array records no additional interfaces.
		interfaces = new string[0];
		info.AddValue("__interfaces", interfaces);
		info.AddValue("__baseType", typeof(object));
		info.AddValue("__target", this.__target);
		info.AddValue("__interface_generator_type", 1);
		// The interface is recorded by assembly-qualified name, so deserialization needs that
		// assembly to be loadable.
		info.AddValue("__theInterface", @"Castle.DynamicProxy.Tests.RhinoMocksTestCase+IWithEvents, Castle.DynamicProxy2.Tests, Version=1.1.0.0, Culture=neutral, PublicKeyToken=407dd0808d44fbdc");
	}
	[Serializable()]
	public sealed class Invocationadd_Foo_1 : AbstractInvocation {
		public RhinoMocksTestCase.IWithEvents target;
		/// <summary>
		/// The target is kept both in the base and in a typed field for the direct call in
		/// InvokeMethodOnTarget.
		/// </summary>
		public Invocationadd_Foo_1(RhinoMocksTestCase.IWithEvents constructorArgument0, IInterceptor[] constructorArgument1, System.Type constructorArgument2, System.Reflection.MethodInfo constructorArgument3, System.Reflection.MethodInfo constructorArgument4, Object[] constructorArgument5, object constructorArgument6) : base(constructorArgument0, constructorArgument6, constructorArgument1, constructorArgument2, constructorArgument3, constructorArgument4, constructorArgument5) {
			this.target = constructorArgument0;
		}
		/// <summary>
		/// The cast throws InvalidCastException if the target is some other IWithEvents
		/// implementation.
		/// </summary>
		public sealed override void InvokeMethodOnTarget() {
			((RhinoMocksTestCase.FakeWithEvents)(this.target)).Foo += (System.EventHandler)this.GetArgumentValue(0);
		}
	}
	[Serializable()]
	public sealed class Invocationremove_Foo_2 : AbstractInvocation {
		public RhinoMocksTestCase.IWithEvents target;
		public Invocationremove_Foo_2(RhinoMocksTestCase.IWithEvents constructorArgument0, IInterceptor[] constructorArgument1, System.Type constructorArgument2, System.Reflection.MethodInfo constructorArgument3, System.Reflection.MethodInfo constructorArgument4, Object[] constructorArgument5, object constructorArgument6) : base(constructorArgument0, constructorArgument6, constructorArgument1, constructorArgument2, constructorArgument3, constructorArgument4, constructorArgument5) {
			this.target = constructorArgument0;
		}
		/// <summary>
		/// Unsubscribes the same handler argument that add would subscribe, on the same concrete
		/// target type.
		/// </summary>
		public sealed override void InvokeMethodOnTarget() {
			((RhinoMocksTestCase.FakeWithEvents)(this.target)).Foo -= (System.EventHandler)this.GetArgumentValue(0);
		}
	}
}
