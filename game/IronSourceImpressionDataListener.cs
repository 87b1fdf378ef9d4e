/*
 * Interface whose one event hands IronSourceImpressionData to each subscribed handler.
 */
using System;

public interface IronSourceImpressionDataListener
{
    event Action<IronSourceImpressionData> OnImpressionDataReady;
}
