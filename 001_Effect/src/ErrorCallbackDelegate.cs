using System;

// ErrorCallbackDelegate
public delegate void ErrorCallbackDelegate(Exception e);
