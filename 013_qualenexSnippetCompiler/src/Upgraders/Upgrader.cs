/*
 * Chains settings upgrade steps. Each step runs PerformUpgrade only when the stored most-recent
 * version is older than its own Version, and then always calls the next step. A stored 2.0.5 runs
 * a 2.0.7 step, while a stored 2.0.7 skips it.
 */
using System;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Upgraders
{
    abstract class Upgrader
    {
        public Upgrader() {
        }

        public Upgrader(Upgrader next) {
            _next = next;
        }

        public void Upgrade() {
            Version mostRecentVersion = new Version(ServiceManager.Settings.MostRecentVersion);

            if (mostRecentVersion < this.Version) {
                this.PerformUpgrade();
            }

            if (_next != null) {
                _next.Upgrade();
            }
        }

        protected abstract void PerformUpgrade();

        public abstract Version Version { get; }

        private Upgrader _next;
    }
}
