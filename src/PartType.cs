public enum PartType
{
    empty,
    body,
    heart,
    head,
    arm,
    leg
}
