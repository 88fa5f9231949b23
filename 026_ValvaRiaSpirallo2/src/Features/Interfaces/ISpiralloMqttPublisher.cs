/*
 * A disposable publisher that asynchronously announces that feedback is ready.
 */
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

public interface ISpiralloMqttPublisher : IDisposable
{
    Task PublishFeedbackReadyAsync();
}
