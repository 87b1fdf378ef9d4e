public enum ChoiceType { Priced, Rewarded }
