namespace SollaTra.Dispatchers
{
    /// <summary>
    /// Delegate shapes handed to DelegateHelper.FireAndForget to run a method on another thread.
    /// </summary>
    public delegate void StringParamDel(string param);
    public delegate void EmptyParamDel();
}
