namespace Rain.Data
{
    /// <summary>
    /// Student is the only member, so default(RainRole) is Student.
    /// </summary>
    public enum RainRole
    {
        Student
    }
}
