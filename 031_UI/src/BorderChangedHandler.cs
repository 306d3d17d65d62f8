/// <summary>The border selector's lines changed (BorderSelector.BorderChanged): the border, the line clicked and whether it was set.</summary>
internal delegate void BorderChangedHandler(object sender, BorderConfig e);
