using Unity;

namespace TestByWire
{
	/// <summary>
	/// What the recorder does with a recorded invocation when the test target is built.
	/// </summary>
	internal interface IInvocationUpdater
	{
		void Transfer(IUnityContainer container);

		void UpdateRepeatCount(object obj);
	}
}
