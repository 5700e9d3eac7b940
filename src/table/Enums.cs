namespace table
{
    // tabtoy-generated enums of the project; their generated file is absent and no code names a
    // member, so only the types are here. The data stores them as int32.
    public enum TowerType { }

    public enum AirGround { }
}
