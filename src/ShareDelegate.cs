/// <summary>
/// Declares parameterless share and timer callbacks and an async callback that takes a token.
/// </summary>
public delegate void ShareDelegate();
public delegate void UniAsyncCallback(object token);
public delegate void TimerCallback();
