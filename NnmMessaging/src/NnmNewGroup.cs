namespace NnmMessaging
{
    /// <summary>
    /// Creates a group or multigroup record; the group counterpart of NnmNewUser. Same body as
    /// NnmSaveGroup (24) under its own op code, next to it and NnmDeleteGroup (25).
    /// </summary>
    public class NnmNewGroup : NnmSaveGroup
    {
        public new const int OP_CODE = 23;

        public NnmNewGroup()
        {
        }

        public NnmNewGroup(MelderiaUnitRecord r)
            : base(r)
        {
        }

        public override int OpCode
        {
            get { return OP_CODE; }
        }
    }
}
