// The animator's "State" values, the same integers ANIMATIONSTATES names.
public class ANIMSTATES
{
    public enum Infantry { IDLE = (int)ANIMATIONSTATES.Infantry.IDLE, WALKING = (int)ANIMATIONSTATES.Infantry.MALEWALK, RUNNING = (int)ANIMATIONSTATES.Infantry.MALERUN,
        ATTACK = (int)ANIMATIONSTATES.Infantry.HITPUNCHKICK, FIRE = (int)ANIMATIONSTATES.Infantry.SHOOT, DEATH = (int)ANIMATIONSTATES.Infantry.DEATH };
    public enum ExplodableEnemy { ExplodeExit2 };
}
