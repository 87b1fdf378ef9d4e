// Names of saved values.
public enum SaveKey { PREV_LEVEL }
