namespace Validation
{
	/// <summary>
	/// A prediction: the target numbers and the issue they are expected for.
	/// </summary>
	public class ValidationCase
	{
		public string Target { get; private set; }
		public string Expect;

		public void SetTarget(string target)
		{
			Target = target;
		}
	}
}
