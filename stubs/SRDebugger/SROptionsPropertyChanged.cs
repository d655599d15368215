// Stand-in for SRDebugger's options-changed delegate (the type of SROptions.PropertyChanged).
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
