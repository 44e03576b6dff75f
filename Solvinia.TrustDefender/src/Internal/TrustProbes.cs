/*
 * Binds a Java class and its nested classes to managed peer types, so Java objects of those
 * classes can be wrapped and some of their static methods called. Each nested managed class maps
 * to a Java inner class written with a '$' separator, and ProbeGroupI nests one more level the
 * same way. Every type declares its own _members table, and inside a nested type that field hides
 * the outer one, so calls resolve on the inner Java class. ProbeKindK, ProbeKindN and ProbeKindQ
 * expose parameterless static methods returning a Java boolean; the other types hold only peer
 * plumbing and nested types.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Solvinia.TrustDefender.Internal
{

	/// <java-name>
	/// com/solvinia/TrustDefender/internal/N
	/// </java-name>
	[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N", DoNotGenerateAcw=true)]
	public class TrustProbes : global::Java.Lang.Object {
		/// <summary>
		/// Bound to the outer Java class; the nested types below do not use it, because each
		/// declares its own field of the same name.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes));

		/// <summary>
		/// Reads the JNI class handle held by _members on each access rather than storing a copy
		/// here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object code this type's table, so member lookups made through
		/// the base go to this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report to the binding runtime which Java class and
		/// which managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected rather than internal because TrustProbes is not sealed, so a subclass must be
		/// able to chain to this wrapping constructor.
		/// </summary>
		protected TrustProbes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// com/solvinia/TrustDefender/internal/N$A
		/// </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$A", DoNotGenerateAcw = true)]
		public sealed class ProbeStateA : global::Java.Lang.Object
		{
			/// <summary>
			/// The '$' is the JNI separator for a nested Java class, so this table targets the
			/// inner class rather than the outer one.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$A", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateA));
			/// <summary>
			/// Expression-bodied form of the same handle lookup that the outer class writes out
			/// with a getter block.
			/// </summary>
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// Sealed, with only an internal wrapping constructor: managed code can wrap Java
			/// instances of this class but cannot create or subclass them.
			/// </summary>
			internal ProbeStateA (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <java-name>
		/// com/solvinia/TrustDefender/internal/N$B
		/// </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$B", DoNotGenerateAcw = true)]
		public sealed class ProbeStateB : global::Java.Lang.Object
		{
			/// <summary>
			/// A separate table per nested type; sharing the outer one would look members up on the
			/// wrong Java class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$B", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateB));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// With TransferLocalRef the wrapper takes over the given local reference instead of
			/// leaving it to the caller.
			/// </summary>
			internal ProbeStateB (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <java-name>
		/// com/solvinia/TrustDefender/internal/N$D
		/// </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$D", DoNotGenerateAcw = true)]
		public sealed class ProbeStateD : global::Java.Lang.Object
		{
			/// <summary>
			/// Created by the static initializer before the type is first used, and shared by every
			/// wrapper of this class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$D", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateD));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// Called by the runtime when a Java reference of this class has to be handed to
			/// managed code.
			/// </summary>
			internal ProbeStateD (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <java-name>
		/// com/solvinia/TrustDefender/internal/N$E
		/// </java-name>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$E", DoNotGenerateAcw = true)]
		public sealed class ProbeStateE : global::Java.Lang.Object
		{
			/// <summary>
			/// The Java name string must match the class in the Java library exactly, or the class
			/// cannot be resolved when the table is first used.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$E", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateE));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			internal ProbeStateE (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$I</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$I", DoNotGenerateAcw = true)]
		public sealed class ProbeGroupI : global::Java.Lang.Object
		{
			/// <summary>
			/// ProbeGroupI is itself nested and is the parent of two more nested types; each level
			/// keeps its own table.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$I", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeGroupI));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// ProbeGroupI has no callable members, so wrapping an instance is the only way it
			/// enters managed code.
			/// </summary>
			internal ProbeGroupI (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>com.solvinia.TrustDefender.internal.N$I$I</summary>
			[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$I$I", DoNotGenerateAcw = true)]
			public sealed class ProbeGroupIItem : global::Java.Lang.Object
			{
				/// <summary>
				/// Two '$' separators mark a class nested inside a class that is nested in the
				/// outer Java class.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$I$I", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeGroupI.ProbeGroupIItem));
				internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
				public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
				protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
				protected override global::System.Type ThresholdType => _members.ManagedPeerType;
				internal ProbeGroupIItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}

			/// <summary>com.solvinia.TrustDefender.internal.N$I$W</summary>
			[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$I$W", DoNotGenerateAcw = true)]
			public sealed class ProbeGroupWItem : global::Java.Lang.Object
			{
				/// <summary>
				/// Differs from ProbeGroupIItem only in the Java name it binds; both hang off the
				/// same parent class.
				/// </summary>
				internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$I$W", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeGroupI.ProbeGroupWItem));
				internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
				public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
				protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
				protected override global::System.Type ThresholdType => _members.ManagedPeerType;
				/// <summary>
				/// Same wrapping-only constructor as its sibling, so neither inner type can be
				/// created from managed code.
				/// </summary>
				internal ProbeGroupWItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$K</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$K", DoNotGenerateAcw = true)]
		public sealed class ProbeKindK : global::Java.Lang.Object
		{
			/// <summary>
			/// Unlike the plain peer types above, this one also exposes a static Java method
			/// resolved through this table.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$K", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeKindK));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			internal ProbeKindK (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>do()</summary>
			[global::Android.Runtime.Register ("do", "()Z", "")]
			public static unsafe bool RunProbeK ()
			{
				// A null argument pointer is how a parameterless Java method is invoked; the
				// jboolean result comes back as a managed bool.
				bool r = _members.StaticMethods.InvokeBooleanMethod ("do.()Z", null);
				return r;
			}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$L</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$L", DoNotGenerateAcw = true)]
		public sealed class ProbeStateL : global::Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$L", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateL));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			internal ProbeStateL (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$N</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$N", DoNotGenerateAcw = true)]
		public sealed class ProbeKindN : global::Java.Lang.Object
		{
			/// <summary>
			/// Table for this class only; the three methods below resolve their keys against it.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$N", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeKindN));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			internal ProbeKindN (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>for()</summary>
			[global::Android.Runtime.Register ("for", "()Z", "")]
			public static unsafe bool RunProbeForN ()
			{
				// The key for.()Z also appears in ProbeKindQ, but each table is bound to its own
				// Java class, so the two calls reach different methods.
				bool r = _members.StaticMethods.InvokeBooleanMethod ("for.()Z", null);
				return r;
			}

			/// <summary>if()</summary>
			[global::Android.Runtime.Register ("if", "()Z", "")]
			public static unsafe bool RunProbeIfN ()
			{
				// Nothing is cached on the managed side, so calling twice runs the Java method
				// twice.
				bool r = _members.StaticMethods.InvokeBooleanMethod ("if.()Z", null);
				return r;
			}

			/// <summary>int()</summary>
			[global::Android.Runtime.Register ("int", "()Z", "")]
			public static unsafe bool RunProbeIntN ()
			{
				// No argument is built, so nothing needs releasing and there is no finally block.
				bool r = _members.StaticMethods.InvokeBooleanMethod ("int.()Z", null);
				return r;
			}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$O</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$O", DoNotGenerateAcw = true)]
		public sealed class ProbeStateO : global::Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$O", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateO));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			internal ProbeStateO (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$Q</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$Q", DoNotGenerateAcw = true)]
		public sealed class ProbeKindQ : global::Java.Lang.Object
		{
			/// <summary>
			/// Own table, so the method below resolves on this class even though its key matches
			/// one in ProbeKindN.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$Q", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeKindQ));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			internal ProbeKindQ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>for()</summary>
			[global::Android.Runtime.Register ("for", "()Z", "")]
			public static unsafe bool RunProbeForQ ()
			{
				// Same key as RunProbeForN, looked up against this class's table.
				bool r = _members.StaticMethods.InvokeBooleanMethod ("for.()Z", null);
				return r;
			}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$R</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$R", DoNotGenerateAcw = true)]
		public sealed class ProbeStateR : global::Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$R", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateR));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// Plumbing only, so instances appear in managed code only when a Java reference of
			/// this class is wrapped.
			/// </summary>
			internal ProbeStateR (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>com.solvinia.TrustDefender.internal.N$S</summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$S", DoNotGenerateAcw = true)]
		public sealed class ProbeStateS : global::Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$S", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateS));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// Like the other sealed peers, it can be wrapped but not subclassed from managed code.
			/// </summary>
			internal ProbeStateS (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$T</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$T", DoNotGenerateAcw = true)]
		public sealed class ProbeStateT : global::Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$T", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateT));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// The internal constructor limits wrapping to the binding runtime and this assembly.
			/// </summary>
			internal ProbeStateT (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$W</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$W", DoNotGenerateAcw = true)]
		public sealed class ProbeStateW : global::Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$W", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateW));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// Handle ownership follows the transfer value passed in by whoever wraps the
			/// reference.
			/// </summary>
			internal ProbeStateW (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$Y</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$Y", DoNotGenerateAcw = true)]
		public sealed class ProbeStateY : global::Java.Lang.Object
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$Y", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateY));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// Wrapping only; no Java constructor is bound, so new instances must come from the
			/// Java side.
			/// </summary>
			internal ProbeStateY (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary><c>com.solvinia.TrustDefender.internal.N$Z</c></summary>
		[global::Android.Runtime.Register ("com/solvinia/TrustDefender/internal/N$Z", DoNotGenerateAcw = true)]
		public sealed class ProbeStateZ : global::Java.Lang.Object
		{
			/// <summary>
			/// Last nested table in the outer type, built the same way as the rest.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/solvinia/TrustDefender/internal/N$Z", typeof (global::Solvinia.TrustDefender.Internal.TrustProbes.ProbeStateZ));
			internal static  IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;
			public  override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;
			protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;
			protected override global::System.Type ThresholdType => _members.ManagedPeerType;
			/// <summary>
			/// Same wrapping constructor as the other nested peers.
			/// </summary>
			internal ProbeStateZ (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
