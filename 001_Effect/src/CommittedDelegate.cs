// CommittedDelegate
public delegate void CommittedDelegate(string line);
