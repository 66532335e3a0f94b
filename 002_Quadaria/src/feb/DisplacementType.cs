namespace feb {

public enum DisplacementType {
  node,
  element
}

}
