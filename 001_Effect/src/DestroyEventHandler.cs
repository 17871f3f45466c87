// DestroyEventHandler
public delegate void DestroyEventHandler();
