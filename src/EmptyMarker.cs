/// <summary>
/// Declares an internal class with no members, fields or behaviour.
/// </summary>
internal class EmptyMarker {
}
