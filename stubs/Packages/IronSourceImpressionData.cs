// Stand-in for the IronSource SDK's IronSourceImpressionData: the impression data an ad event hands on.
public class IronSourceImpressionData { }
