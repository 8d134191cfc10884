public enum Battleresult
{
    undefined,
    win,
    lose,
    tie
}
