// PropertyChanged.Fody weaves notifications into the classes whose full name matches a filter,
// instead of into every class with INotifyPropertyChanged: here only the Fabricações list, the
// one whose classes carry [AddINotifyPropertyChangedInterface].
[assembly: PropertyChanged.FilterType("FabricacoesViewModel")]
