namespace ParameterControls
{
    /// <summary>
    /// The named number behind a spinner.
    /// </summary>
    public class NamedNumber
    {
        public string name = "";
    }

    /// <summary>
    /// A named double; the spinner's buttons step it by stepSize.
    /// </summary>
    public class NamedDouble : NamedNumber
    {
        public double value;
        public double stepSize = 1;
    }
}
