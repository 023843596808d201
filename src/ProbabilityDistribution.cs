/// <summary>
/// Kinds of probability distribution: uniform or Gaussian.
/// </summary>
public enum ProbabilityDistribution
{
	Uniform,
	Gaussian
}
