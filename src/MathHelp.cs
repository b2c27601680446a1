public static class MathHelp {

	// Maps t_value linearly from t_from1..t_to1 onto t_from2..t_to2, unclamped.
	public static float Remap(float t_value, float t_from1, float t_to1, float t_from2, float t_to2)
	{
		return (t_value - t_from1) / (t_to1 - t_from1) * (t_to2 - t_from2) + t_from2;
	}
}
